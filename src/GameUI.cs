/*
 * Runs the race HUD: a growing 3-2-1-GO countdown two to six seconds after load, then coins, a
 * clock counting levelTime down from 30 after seven seconds, and a pause button, with ads on pause
 * and game over. Pausing sets Time.timeScale to 0, which also stops the clock. Running out of time
 * sets Kart.isGameOver, which switches OnGUI to the game-over screen.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameUI : MonoBehaviour {

	public Texture texCoin, texClock, texPause, texRestart, texResume, texExit, paused, texgameOver;
	public GUISkin guiSkin;
	/// <summary>
	/// Static so other scripts can read it without a reference; the blinking prompt checks it along
	/// with gameStart.
	/// </summary>
	public static bool isPause;
	private bool displayLabel = true;
	/// <summary>
	/// Lets an ad show once per pause or game over; resuming by key or button sets it back to true.
	/// </summary>
	private bool adBool = true;
	private bool countingStatus;
	private bool ishorronAudio, isLeftTimeAudio, isbgAudio;
	public AudioClip RemTimeSound, horon, ThreeTwoOne;
	private string textTime;
	private int secs, mins;
	public static float levelTime;
	public static bool gameStart;
	private bool isAudio;
	private float levelTimeForDirectPlay;
	/// <summary>
	/// Per-image size counters for the countdown; they only grow, so each image keeps expanding
	/// until its second ends.
	/// </summary>
	private int oneI, secondI, thirdI, goI;
	public Texture oneTexture, twoTexture, threeTexture,  goTexture;
	//audio
	public AudioClip bg,buttonClick,waterSplash;


	void Start() {
		Advertisement.Initialize ("YOUR_GAME_ID", false);
		isPause = false;
		ishorronAudio = true;
		isLeftTimeAudio = true;
		// Statics keep their values across scene loads, so they are reset here for each replay.
		levelTime = 30f;
		levelTimeForDirectPlay = 30f;
		gameStart = false;
		isAudio = true;
		isbgAudio = true;
		countingStatus = false;
		oneI = 0;
		secondI = 0;
		thirdI = 0;
		goI = 0;

	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if(gameStart && !Kart.isGameOver) {
				isPause = !isPause;
				if(isPause) {
					Time.timeScale = 0;
				}
				else {
					Time.timeScale = 1;
					audio.Play();
					adBool = true;
				}
			}
				
			
		}

		if (Time.timeSinceLevelLoad > 7) {
			// deltaTime is zero while timeScale is 0, so no time is lost during pause.
			levelTime -= Time.deltaTime;
			audio.mute = false;
			if(levelTime < 0) {
				Kart.isGameOver = true;
			}
		}

		// Scheduled every frame, but the isAudio flag lets only the first call, about two seconds
		// after load, play the 3-2-1 clip; makebg works the same way.
		Invoke ("makeSound", 2);
		
		if (gameStart) {
				Invoke ("makebg", 0);		
		}




		// While paused, or with any other stored value, the volume stays as last set, for example
		// 0 from the pause button.
		if (PlayerPrefs.GetString ("SoundOn") == "True" && !isPause) {
			AudioListener.volume=1;
		}
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			AudioListener.volume=0;
		}

	}

	void OnGUI () {
		if (!isPause && !Kart.isGameOver) {
			print (secs);
			
			GUI.skin = guiSkin;
				
			

			// Each draw call grows the number by about 4 px in width and height and
			// shifts it by about 2 px, because each counter is incremented four times per call.
			if(countingStatus==false){
			    // Each countdown image gets its own one-second window, from three down to GO.
			    if(Time.timeSinceLevelLoad > 2 && Time.timeSinceLevelLoad < 3)
				    GUI.DrawTexture(new Rect(Screen.width*0.45f - oneI++/2, Screen.height*0.4f - oneI++/2, Screen.width*0.1f + oneI++, Screen.height*0.1f + oneI++), threeTexture); 
				else if(Time.timeSinceLevelLoad > 3 && Time.timeSinceLevelLoad < 4)
					GUI.DrawTexture(new Rect(Screen.width*0.45f - secondI++/2, Screen.height*0.4f -secondI++/2, Screen.width*0.1f + secondI++, Screen.height*0.1f + secondI++), twoTexture); 
				else if(Time.timeSinceLevelLoad > 4 && Time.timeSinceLevelLoad < 5)
					GUI.DrawTexture(new Rect(Screen.width*0.45f - thirdI++/2, Screen.height*0.4f - thirdI++/2, Screen.width*0.1f + thirdI++, Screen.height*0.1f + thirdI++), oneTexture); 
				else if(Time.timeSinceLevelLoad > 5 && Time.timeSinceLevelLoad < 6){
					GUI.DrawTexture(new Rect(Screen.width*0.45f - goI++/2, Screen.height*0.4f - goI++/2, Screen.width*0.1f + goI++, Screen.height*0.1f + goI++), goTexture); 
					// Set on every GUI call in the GO window; it enables Escape pausing and the
					// background clip.
					gameStart = true;
				}
				else if(Time.timeSinceLevelLoad > 6){
			       	if(ishorronAudio)
					audio.PlayOneShot(horon);
					ishorronAudio = false;
					// From here OnGUI draws the HUD instead of the countdown for the rest of the
					// level.
					countingStatus = true;
				}

			}
			else {
			// Keeps the last non-negative reading, so the clock stays at 00 after time runs out;
			// for example 25.7 seconds gives secs 25.
			if(levelTime >= 0){
			secs = (int)(levelTime%60);
			mins = (int)(levelTime/60);
			}
			// Pads to two digits, so 7 seconds shows as 07.
			textTime = string.Format("{0:00}", secs);
		
				GUI.DrawTexture(new Rect(Screen.width*0.935f, Screen.height*0.05f, Screen.height*0.08f, Screen.height*0.08f), texCoin);		
				GUI.Label(new Rect(Screen.width*0.9f, Screen.height*0.055f, Screen.width*0.2f, Screen.height*0.2f), "" + Kart.coinNo, guiSkin.customStyles[0]);
			// time text
				GUI.DrawTexture(new Rect(Screen.width*0.01f, Screen.height*0.045f, Screen.height*0.15f, Screen.height*0.14f), texClock);
			
			// Under ten seconds the warning clip plays once and the label moves to a slightly
			// different spot.
			if(levelTime < 10) {
				if(isLeftTimeAudio)
					audio.PlayOneShot (RemTimeSound);
				isLeftTimeAudio = false;

				GUI.Label(new Rect(Screen.width*0.038f, Screen.height*0.095f, Screen.width*0.2f, Screen.height*0.2f), textTime, guiSkin.customStyles[0]);

			}
			else {
				GUI.Label(new Rect(Screen.width*0.04f, Screen.height*0.082f, Screen.width*0.2f, Screen.height*0.2f), textTime, guiSkin.customStyles[0]);

			}


			
			// Pausing freezes timeScale and silences the whole listener, not just this source.
			if(GUI.Button(new Rect(Screen.width*0.027f, Screen.height*0.21f, Screen.height*0.15f, Screen.height*0.1f), texPause, guiSkin.customStyles[0])) {
					Load ();
					isPause = true;
					audio.PlayOneShot(buttonClick);
					Time.timeScale = 0;
					AudioListener.volume = 0;
					
				}
			
			}
		}
		
	
	
		else if (isPause == true) {
			GUI.DrawTexture(new Rect(Screen.width*0.35f, Screen.height*0.2f, Screen.width*0.3f, Screen.height*0.1f), paused);
			if(adBool) {
				Advertisement.Initialize ("YOUR_GAME_ID", false);
				Advertisement.Show ("defaultZone");
				adBool=false;
			}
			// Runs on every paused GUI call, keeping this source stopped until a button resumes
			// it.
			audio.Stop();

			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.35f, Screen.height*0.4f, Screen.height*0.1f), "", guiSkin.customStyles[1])) {
				Load ();
				isPause = false;
				audio.Play();
				Time.timeScale = 1;
				AudioListener.volume = 1;
				Invoke ("makebg", 0);
				audio.PlayOneShot(buttonClick);
				adBool = true;
				
			}

			// Restart loads the race scene by name; timeScale is reset first because it stays
			// global across loads.
			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.5f, Screen.height*0.4f, Screen.height*0.1f), "", guiSkin.customStyles[2])) {
				Load ();
				isPause = false;
				Time.timeScale = 1;
				audio.Play ();
				audio.PlayOneShot(buttonClick);
				AudioListener.volume = 1;
				Application.LoadLevel("Circuit_01");
					
				
			}
		
			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.65f, Screen.height*0.4f, Screen.height*0.1f), "", guiSkin.customStyles[3])) {
				
				audio.PlayOneShot(buttonClick);
				Load ();
				AudioListener.volume = 1;
				audio.Play ();
				isPause = false;
				Time.timeScale = 1;
				Application.LoadLevel("menu");
				
			}
		
		}
		
		
		// Checked apart from the branches above, so the game-over screen draws whenever the flag
		// is set.
		if(Kart.isGameOver) {
			GUI.DrawTexture(new Rect(Screen.width*0.35f, Screen.height*0.2f, Screen.width*0.35f, Screen.height*0.13f), texgameOver);
			if(adBool) {
				

				// Fetches and shows the interstitial in one step, once per game over through
				// adBool.
				HZInterstitialAd.fetch("default");   HZInterstitialAd.show("default");
				adBool=false;
			}
			// Reads the saved CoinCount preference, not the Kart.coinNo shown in the HUD.
			GUI.Label(new Rect(Screen.width*0.37f, Screen.height*0.38f, Screen.width*0.2f, Screen.height*0.2f), "Collected Coins " +  PlayerPrefs.GetInt("CoinCount"), guiSkin.customStyles[4]);
			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.5f, Screen.height*0.4f, Screen.height*0.1f), "", guiSkin.customStyles[2])) {
				CameraAnimation.isTap=true;
				// Retry reloads the current scene with CameraAnimation.isTap set; the menu button
				// clears it.
				Application.LoadLevel(Application.loadedLevel);
					
			}
			
			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.65f, Screen.height*0.4f, Screen.height*0.1f), "", guiSkin.customStyles[3])) {
				CameraAnimation.isTap=false;
					Application.LoadLevel("menu");
				
			}

			audio.Stop();
		}
	}
	void makeSound(){
		if (isAudio)
			audio.PlayOneShot (ThreeTwoOne);
		
		isAudio = false;
	}
	void makebg(){
		if (isbgAudio)
			audio.PlayOneShot (bg);
		
		isbgAudio = false;
	}
	/// <summary>
	/// Only sets the Android activity indicator style; the pause button and the pause-screen
	/// buttons call it first.
	/// </summary>
	private void Load() {
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
	}
}
