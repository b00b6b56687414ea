// Stand-in for the Unity engine (4.x API): a plain frame loop, scene and GUI draw list with only the
// members that the game's scripts and the console start call. It renders, plays and simulates nothing
// else. The start drives it through Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Q = System.Numerics.Quaternion;
using V = System.Numerics.Vector3;

namespace UnityEngine {

	/// <summary>The engine's part that the start calls: levels, the scene, one frame, input and the draw list.</summary>
	public static class Engine {
		public static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>> ();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static readonly List<string> draws = new List<string> ();
		public static (float x, float y)? tap;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour b, string name, double at)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static string prefsPath, next;
		internal static int level;

		/// <summary>A fresh engine before its first Load: no levels, time at 0 and scale 1, PlayerPrefs read anew from prefsFile.</summary>
		public static void Reset (string prefsFile) {
			levels.Clear ();
			keys.Clear ();
			axes.Clear ();
			tap = null;
			quit = false;
			prefsPath = prefsFile;
			PlayerPrefs.prefs = null;
			Time.timeScale = 1;
			Time.frames = 0;
			Time.t = 0;
			AudioListener.volume = 1;
			RenderSettings.fogColor = default;
		}

		public static void AddLevel (string name, Action build) {
			levels.Add (new KeyValuePair<string, Action> (name, build));
		}

		public static void Load (string name) {
			foreach (var go in objects.ToArray ())
				Object.Destroy (go);
			invokes.Clear ();
			next = null;
			level = levels.FindIndex (l => l.Key == name);
			Time.sinceLoad = 0;
			Console.WriteLine ("load: " + name);
			levels [level].Value ();
		}

		/// <summary>One frame of 1/30 s: physics, Start, Update, due Invokes, OnGUI, then a pending level load.</summary>
		public static void Frame () {
			Time.frames++;
			// Each frame advances a fixed 1/30 s scaled by timeScale, unlike Unity, which measures
			// the real frame time.
			Time.deltaTime = Time.timeScale / 30f;
			Time.t += Time.deltaTime;
			Time.sinceLoad += Time.deltaTime;
			draws.Clear ();
			// Physics here only moves a body by its velocity, with no gravity, collisions or
			// trigger messages, unlike Unity; triggers must therefore be sent by hand.
			foreach (var go in objects.ToArray ()) {
				var body = go.GetComponent<Rigidbody> ();
				if (body)
					go.transform.position = (V) go.transform.position + (V) body.velocity * Time.deltaTime;
			}
			// This frame never calls Awake, OnEnable or FixedUpdate, unlike Unity.
			var scripts = objects.SelectMany (go => go.components).OfType<MonoBehaviour> ().ToArray ();
			foreach (var b in scripts)
				if (b && b.enabled && !b.started) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (var b in scripts)
				if (b && b.enabled)
					Call (b, "Update");
			foreach (var i in invokes.Where (i => i.at <= Time.t).ToArray ()) {
				invokes.Remove (i);
				if (i.b)
					Call (i.b, i.name);
			}
			foreach (var b in scripts)
				if (b && b.enabled)
					Call (b, "OnGUI");
			keys.Clear ();
			axes.Clear ();
			tap = null;
			if (next != null)
				Load (next);
		}

		/// <summary>Calls a message by name, as the engine does: with no parameter, or with arg for one.</summary>
		internal static void Call (object target, string name, object arg = null) {
			var m = target.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (target, m.GetParameters ().Length == 0 ? null : new [] { arg });
		}

		internal static void Draw (string kind, Rect r, string what) {
			draws.Add (string.Format ("{0} {1:0},{2:0} {3:0}x{4:0} {5}", kind, r.x, r.y, r.width, r.height, what).TrimEnd ());
		}
	}

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>A missing or destroyed object reads as false.</summary>
		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed && !(o is Component c && c.gameObject.destroyed);
		}

		/// <summary>
		/// Destroy acts at once and calls OnDestroy right away, unlike Unity, which waits until
		/// after the current Update loop. It also takes only a GameObject, so passing a component
		/// throws on the cast, whereas Unity destroys the component alone.
		/// </summary>
		public static void Destroy (Object o) {
			var go = (GameObject) o;
			go.destroyed = true;
			Engine.objects.Remove (go);
			foreach (var b in go.components.OfType<MonoBehaviour> ())
				Engine.Call (b, "OnDestroy");
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (var b in GetComponents<MonoBehaviour> ())
				Engine.Call (b, methodName, value);
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (go => go.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public override string ToString () {
			return GetType ().Name;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;

		public override string ToString () {
			return base.ToString () + (enabled ? " on" : " off");
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.t + time));
		}

		/// <summary>
		/// print writes to standard error here, unlike Unity, which logs it through Debug.Log.
		/// </summary>
		public static void print (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		Q rotation = Q.Identity;

		/// <summary>Degrees in 0..360, applied Z, then X, then Y.</summary>
		public Vector3 localEulerAngles {
			get {
				V f = V.Transform (V.UnitZ, rotation), up = V.Transform (V.UnitY, rotation), right = V.Transform (V.UnitX, rotation);
				return new Vector3 (Degrees (Math.Asin (Math.Clamp (-f.Y, -1, 1))), Degrees (Math.Atan2 (f.X, f.Z)), Degrees (Math.Atan2 (right.Y, up.Y)));
			}
			set { rotation = Euler (value); }
		}

		public void Rotate (Vector3 eulerAngles) {
			rotation *= Euler (eulerAngles);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			Rotate (new Vector3 (xAngle, yAngle, zAngle));
		}

		/// <summary>Turns the forward axis to the target, keeping the up axis upright.</summary>
		public void LookAt (Vector3 worldPosition) {
			V d = (V) worldPosition - (V) position;
			rotation = Q.CreateFromYawPitchRoll (MathF.Atan2 (d.X, d.Z), MathF.Atan2 (-d.Y, MathF.Sqrt (d.X * d.X + d.Z * d.Z)), 0);
		}

		public Vector3 InverseTransformPoint (Vector3 position) {
			return V.Transform ((V) position - (V) this.position, Q.Inverse (rotation));
		}

		static Q Euler (Vector3 e) {
			const float radians = MathF.PI / 180;
			return Q.CreateFromYawPitchRoll (e.y * radians, e.x * radians, e.z * radians);
		}

		static float Degrees (double radians) {
			return (float) ((radians * 180 / Math.PI + 360) % 360);
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			// When no object is tagged MainCamera, First throws, unlike Unity, where Camera.main
			// is null.
			get { return Engine.objects.First (go => go.tag == "MainCamera").GetComponent<Camera> (); }
		}
	}

	public class AudioSource : Behaviour {
		public bool mute, isPlaying;

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("sound: " + clip.name + (mute || AudioListener.volume == 0 ? " (silent)" : ""));
		}

		public override string ToString () {
			return base.ToString () + (isPlaying ? " playing" : " stopped") + (mute ? " muted" : "");
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public class Animation : Behaviour {
		string playing;

		public void Play (string animation) {
			playing = animation;
		}

		public override string ToString () {
			return base.ToString () + " " + playing;
		}
	}

	public class Renderer : Behaviour {
	}

	public class GUITexture : Behaviour {
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool freezeRotation;

		public override string ToString () {
			return base.ToString () + " velocity " + velocity + (freezeRotation ? " rotation frozen" : "");
		}
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public class AnimationClip : Object {
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public class GUIStyle {
		public string name;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return ((V) this).Length (); } }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return (V) a - (V) b; }
		public static Vector3 operator * (Vector3 a, float d) { return (V) a * d; }
		public static implicit operator V (Vector3 v) { return new V (v.x, v.y, v.z); }
		public static implicit operator Vector3 (V v) { return new Vector3 (v.X, v.Y, v.Z); }

		public override string ToString () {
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			return Math.Clamp (value, min, max);
		}
	}

	public static class Time {
		internal static int frames;
		internal static double t, sinceLoad;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float) t; } }
		public static float timeSinceLevelLoad { get { return (float) sinceLoad; } }
		/// <summary>
		/// This counts frames at 30 per second whatever timeScale says, unlike Unity, which reports
		/// the real time elapsed.
		/// </summary>
		public static float realtimeSinceStartup { get { return frames / 30f; } }
	}

	public enum KeyCode { Escape, F12 }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.keys.Contains (key);
		}

		public static float GetAxis (string axisName) {
			float value;
			return Engine.axes.TryGetValue (axisName, out value) ? value : 0;
		}
	}

	public static class Screen {
		/// <summary>
		/// The screen size is fixed at 1920 by 1080 here, unlike Unity, which reports the actual
		/// window.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	/// <summary>Each call adds a line to the frame's draw list; a button takes this frame's tap when it lies in its rect.</summary>
	public static class GUI {
		public static GUISkin skin;

		public static bool Button (Rect position, string text, GUIStyle style) {
			Engine.Draw ("Button", position, Quote (text) + style.name);
			return Hit (position);
		}

		public static bool Button (Rect position, Texture image, GUIStyle style) {
			Engine.Draw ("Button", position, image.name + " " + style.name);
			return Hit (position);
		}

		public static void Label (Rect position, string text) {
			Engine.Draw ("Label", position, Quote (text));
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Engine.Draw ("Label", position, Quote (text) + style.name);
		}

		public static void DrawTexture (Rect position, Texture image) {
			Engine.Draw ("DrawTexture", position, image.name);
		}

		static string Quote (string text) {
			return text == "" ? "" : "\"" + text + "\" ";
		}

		static bool Hit (Rect r) {
			var p = Engine.tap;
			if (p == null || p.Value.x < r.x || p.Value.x > r.x + r.width || p.Value.y < r.y || p.Value.y > r.y + r.height)
				return false;
			Engine.tap = null;
			return true;
		}
	}

	public static class RenderSettings {
		public static Color fogColor;
	}

	/// <summary>Kept in a text file (key, tab, value a line): read at first use, written by Save.</summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null)
					prefs = File.Exists (Engine.prefsPath)
						? File.ReadAllLines (Engine.prefsPath).Select (l => l.Split ('\t', 2)).ToDictionary (kv => kv [0], kv => kv [1])
						: new Dictionary<string, string> ();
				return prefs;
			}
		}

		public static string GetString (string key) {
			string value;
			return Prefs.TryGetValue (key, out value) ? value : "";
		}

		public static void SetString (string key, string value) {
			Prefs [key] = value;
		}

		public static int GetInt (string key) {
			int value;
			return int.TryParse (GetString (key), out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			SetString (key, value.ToString ());
		}

		public static void Save () {
			File.WriteAllLines (Engine.prefsPath, Prefs.Select (kv => kv.Key + "\t" + kv.Value));
		}
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.level; } }
		public static string loadedLevelName { get { return Engine.levels [Engine.level].Key; } }

		public static void LoadLevel (string name) {
			Engine.next = name;
		}

		public static void LoadLevel (int index) {
			Engine.next = Engine.levels [index].Key;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("url: " + url);
		}

		public static void Quit () {
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld {
		/// <summary>
		/// With its empty body, no activity indicator is set, unlike Unity on Android.
		/// </summary>
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) {
		}
	}

	public class AndroidJavaClass {
	}

	public class AndroidJavaObject {
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}
}
