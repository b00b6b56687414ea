/*
 * Boots a two-level game built from plain objects and drives it from typed console lines. Boot
 * resets the engine, registers the menu and race builders and loads the menu. Main then passes
 * each line to Command until input ends or the game quits. Commands either run whole frames at 30
 * per second or set input that lasts for the next frame only. The builders attach the game's
 * scripts to named objects, and Fill gives those scripts named placeholder assets.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The console start: does the engine's part that the scene files and the player would do. It builds
/// the levels menu and Circuit_01, loads menu, then runs frames and input from typed commands.
/// </summary>
public static class Program {

	static void Main () {
		Boot ("playerprefs.txt");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				if (!Command (line))
					break;
			}
			catch (Exception e) {
				// Invoking by reflection wraps a script's exception, so the innermost message is
				// the one printed, and reading goes on with the next line.
				Console.WriteLine ("error: " + e.GetBaseException ().Message);
			}
		}
	}

	/// <summary>
	/// Reset clears the level list, so it must come first; a second Boot rereads the prefs file and
	/// starts again at the menu, since Load destroys every object still in the scene.
	/// </summary>
	public static void Boot (string prefsFile) {
		Engine.Reset (prefsFile);
		Engine.AddLevel ("menu", Menu);
		Engine.AddLevel ("Circuit_01", Race);
		Engine.Load ("menu");
	}

	/// <summary>Carries out one typed command; false once the start should end.</summary>
	public static bool Command (string line) {
		// A blank line gives no words, so FirstOrDefault is null and the null case does nothing.
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault ()) {
		case null:
			break;
		case "run":
			// "run 0.04" is 1.2 frames, rounded to one, and "run 0.1" is three; running stops
			// early once the game quits.
			for (int n = (int) Math.Round (float.Parse (w [1]) * 30); n > 0 && !Engine.quit; n--)
				Engine.Frame ();
			break;
		case "key":
			Engine.keys.Add (Enum.Parse<KeyCode> (w [1]));
			break;
		case "axis":
			// Every word between the command and the value is the axis name, so "axis Mouse X 2"
			// sets "Mouse X" to 2.
			Engine.axes [string.Join (" ", w [1..^1])] = float.Parse (w [^1]);
			break;
		case "click":
			Engine.tap = (float.Parse (w [1]), float.Parse (w [2]));
			break;
		case "move":
			// Names may hold spaces because the last three words are the position, as in "move
			// Main Camera 0 2 -10".
			Find (string.Join (" ", w [1..^3])).transform.position = Vector (w);
			break;
		case "push":
			Find (string.Join (" ", w [1..^3])).GetComponent<Rigidbody> ().velocity = Vector (w);
			break;
		case "send":
			// The optional third word names the object whose Collider is passed, as in "send Kart
			// OnTriggerEnter Coin"; without it null is passed.
			Find (w [1]).SendMessage (w [2], w.Length > 3 ? Find (w [3]).GetComponent<Collider> () : null);
			break;
		case "gui":
			foreach (var d in Engine.draws)
				Console.WriteLine (d);
			break;
		case "show":
			Show (string.Join (" ", w [1..]));
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine ("commands: run SECONDS, key KEYCODE, axis NAME VALUE, click X Y, move NAME X Y Z, push NAME X Y Z, send NAME MESSAGE [OTHER], gui, show [NAME], quit");
			break;
		}
		// Once Application.Quit has run, every command returns false and Main stops.
		return !Engine.quit;
	}

	static void Menu () {
		var camera = new GameObject ("Camera");
		var menu = Fill (camera.AddComponent<CameraAnimation> ());
		camera.AddComponent<AudioSource> ().Play ();
		camera.AddComponent<Animation> ();
		camera.AddComponent<AudioListener> ();
		menu.camObj = new GameObject ("camObj");
		menu.camObj.AddComponent<AudioListener> ().enabled = false;
		new GameObject ("FpsCounter").AddComponent<FpsCounter> ();
	}

	static void Race () {
		var camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3 (0, 2, -10);
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioListener> ();
		camera.AddComponent<MouseLook> ();
		var hud = new GameObject ("HUD");
		Fill (hud.AddComponent<GameUI> ());
		hud.AddComponent<AudioSource> ();
		var kart = new GameObject ("Kart");
		kart.AddComponent<Rigidbody> ();
		kart.AddComponent<Collider> ();
		kart.AddComponent<Kart> ();
		var spawner = kart.AddComponent<Spawner> ();
		spawner.startPosition = new Vector3 (0, 0.5f, 0);
		spawner.underY = -5;
		var coin = new GameObject ("Coin") { tag = "Coin" };
		coin.transform.position = new Vector3 (0, 0.5f, 10);
		coin.AddComponent<Collider> ();
		coin.AddComponent<RotateObject> ().axisSpeed = new Vector3 (0, 90, 0);
		var tree = new GameObject ("Tree");
		tree.transform.position = new Vector3 (5, 0, 10);
		tree.AddComponent<BillboardLaub> ();
		tree.AddComponent<Renderer> ();
		var hint = new GameObject ("Hint");
		hint.AddComponent<blinking> ();
		hint.AddComponent<GUITexture> ();
		new GameObject ("Fog").AddComponent<Fog> ().fogColor = new Color (0.5f, 0.6f, 0.7f, 1);
		var finish = new GameObject ("Finish");
		finish.AddComponent<Collider> ();
		finish.AddComponent<LevelJump> ().levelName = "menu";
		new GameObject ("FpsCounter").AddComponent<FpsCounter> ();
	}

	/// <summary>Fills the art, sound and skin fields as a scene file would, with placeholders named after each field.</summary>
	static T Fill<T> (T script) where T : MonoBehaviour {
		// Only public fields of exactly these four types are filled; each placeholder is named
		// after its field, so output reads "sound: buttonClick" or "texCoin".
		foreach (var f in typeof (T).GetFields ())
			if (f.FieldType == typeof (Texture) || f.FieldType == typeof (AudioClip) || f.FieldType == typeof (AnimationClip) || f.FieldType == typeof (GUISkin)) {
				var placeholder = (Object) Activator.CreateInstance (f.FieldType);
				placeholder.name = f.Name;
				// Skins get fifteen styles, style0 to style14, so a styled draw line ends with
				// that style's name.
				if (placeholder is GUISkin skin)
					skin.customStyles = Enumerable.Range (0, 15).Select (i => new GUIStyle { name = "style" + i }).ToArray ();
				f.SetValue (script, placeholder);
			}
		return script;
	}

	static GameObject Find (string name) {
		return GameObject.Find (name) ?? throw new ArgumentException ("no object named " + name);
	}

	static Vector3 Vector (string[] w) {
		return new Vector3 (float.Parse (w [^3]), float.Parse (w [^2]), float.Parse (w [^1]));
	}

	static void Show (string name) {
		if (name == "") {
			Console.WriteLine ("level {0}, time scale {1}, listener volume {2}, fog {3}", Application.loadedLevelName, Time.timeScale, AudioListener.volume, RenderSettings.fogColor);
			return;
		}
		var go = Find (name);
		// The Transform is covered by position and angles, so it is skipped below; every other
		// component prints its ToString, such as "Renderer on".
		Console.WriteLine ("{0} at {1}, angles {2}", name, go.transform.position, go.transform.localEulerAngles);
		foreach (var c in go.GetComponents<Component> ().Where (c => !(c is Transform)))
			Console.WriteLine ("  " + c);
	}
}
