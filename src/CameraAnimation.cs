/*
 * Runs the game's title menu and keeps the global audio settings applied. Start turns the stored
 * "MusicOn" and "SoundOn" preferences into "True" or "False". Each frame, Update handles Escape,
 * pushes those preferences onto this object's AudioSource and the AudioListener, and keeps the
 * camera clip playing. OnGUI draws the main menu, the help panel or the quit panel, chosen by the
 * isHelp and isQuit flags. isQuit, gameStart and isTap are static, so other scripts read the same
 * values.
 */
using UnityEngine;

public class CameraAnimation : MonoBehaviour
{
    public GameObject	camObj;
	public AnimationClip	CamAnim;
	bool isAudio;
	
	public GameObject gameTimer;
	public static bool isTap, gameStart=false;
	bool countingStatus;
	float timerTime;
	static bool startTimer;
	float minutes, seconds, fractions;
	bool levelFailed;
	bool directPlay, isSetting, isHelp, ishorronAudio;
	public static bool isQuit;
	int oneI, secondI, thirdI, goI;
	
	public Texture oneTexture, twoTexture, threeTexture,goTexture;
	public Texture texPlay;
	public Texture play, title,
	moreApps, share, setting,	settingbg, helpbg, cross, texQuit, texBack;
	float initialTime;
	public AudioClip ThreeTwoOne,buttonClick,horon;
	int secs, mins;
	float levelTime;
	float levelTimeForDirectPlay;
	
	public GUISkin guiSkin;
	public AndroidJavaClass pluginClass;
	public AndroidJavaObject jObject;
	 
	void Start ( ) {
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.fetch ("default"); 

		levelTime=21;

		levelTimeForDirectPlay=30f;
		gameStart=false;
		isAudio=true;
		countingStatus = false;
       directPlay=false;
		
		timerTime = 0.0f;
		oneI=0;
		secondI=0;
		thirdI=0;
		goI=0;
		
		// Any stored value other than "False", including a missing key, is saved as "True", so a
		// first launch starts with music on.
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
				PlayerPrefs.SetString ("MusicOn", "False");
				PlayerPrefs.Save ();
		} 
		else {
				PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
		}

		// Sound follows the same rule as music: anything but "False" becomes "True".
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
		} 
		else {
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
		}
	}

	void Update ( ) {

			// Escape is checked in priority order. An open help panel closes first and restores
			// timeScale to 1, since opening it set 0. Otherwise, during a race that is not over,
			// it toggles pause, freezing time and stopping audio. Otherwise it toggles the quit
			// panel.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(isHelp)
				{
					isHelp=false;
					Time.timeScale=1;
				}
				else if(gameStart && !Kart.isGameOver)
				{
					GameUI.isPause = !GameUI.isPause ;
					if(GameUI.isPause){
						Time.timeScale = 0 ;
						audio.Stop ();
					}
					else{
						Time.timeScale = 1 ;
						audio.Play ();
					}
				}
				else if(!Kart.isGameOver)
				{
					isQuit=!isQuit;
				}
			}
					// Preferences are read again every frame, so a button press in OnGUI takes
					// effect on the next frame.
					if(PlayerPrefs.GetString("MusicOn") == "True") {
							audio.mute = false;
						} else {
							if(PlayerPrefs.GetString("MusicOn") == "False") {
									audio.mute = true;
			}
		}
		// Music only mutes this object's AudioSource, while the sound setting silences everything
		// through the global listener volume.
		if(PlayerPrefs.GetString("SoundOn") == "True") {
							AudioListener.volume = 1;
						} else {
							if(PlayerPrefs.GetString("SoundOn") == "False") {
							AudioListener.volume = 0;
			}
		}

			// The clip is requested every frame so the camera animation keeps running behind the
			// menu.
			animation.Play("CamAnimation") ;
	}

	void OnGUI()
	{
		// Rects scale with the screen, and icon buttons use the height for both sides so they stay
		// square. On a 1920x1080 screen, each icon is 162x162 at y 756, with x at 384, 768, 1152
		// and 1536.
		GUI.skin= guiSkin;
		
		if(!isSetting && !isQuit && !isHelp)
		{
			// The play button shows the activity indicator style, plays a click and then loads the
			// "Circuit_01" scene.
			if (GUI.Button (new Rect (Screen.width * 0.36f, Screen.height * 0.5f, Screen.height * 0.5f, Screen.height * 0.2f), string.Empty, guiSkin.customStyles [14])) {
				Load ();
				audio.PlayOneShot(buttonClick);
				Application.LoadLevel("Circuit_01");
			}
			
			GUI.DrawTexture(new Rect(Screen.width*0.22f, Screen.height*0.03f, Screen.width*0.6f, Screen.height*0.3f), title);
			
			if( GUI.Button (new Rect(Screen.width*0.2f, Screen.height*0.7f, Screen.height*0.15f, Screen.height*0.15f), string.Empty, guiSkin.customStyles [5]))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
				audio.PlayOneShot(buttonClick);
				
			}
			// The music button's style shows the current state (10 for on, 11 for off). A click
			// flips the stored preference and saves it at once.
			if (PlayerPrefs.GetString("MusicOn") == "True") {
				if (GUI.Button (new Rect(Screen.width*0.4f, Screen.height*0.7f, Screen.height*0.15f, Screen.height*0.15f), string.Empty, guiSkin.customStyles [10])) {
					PlayerPrefs.SetString("MusicOn", "False");
					PlayerPrefs.Save();
					audio.PlayOneShot(buttonClick);
				}
			} else {
				if (GUI.Button (new Rect(Screen.width*0.4f, Screen.height*0.7f, Screen.height*0.15f, Screen.height*0.15f), string.Empty, guiSkin.customStyles [11])) {
					PlayerPrefs.SetString("MusicOn", "True");
					PlayerPrefs.Save();
					audio.PlayOneShot(buttonClick);
				}
			}
			if (PlayerPrefs.GetString("SoundOn") == "True") {
				if (GUI.Button (new Rect(Screen.width*0.6f, Screen.height*0.7f, Screen.height*0.15f, Screen.height*0.15f), string.Empty, guiSkin.customStyles [8])) {
					PlayerPrefs.SetString("SoundOn", "False");
					PlayerPrefs.Save();
					audio.PlayOneShot(buttonClick);
				}
			} else {
				if (GUI.Button (new Rect(Screen.width*0.6f, Screen.height*0.7f, Screen.height*0.15f, Screen.height*0.15f), string.Empty, guiSkin.customStyles [9])) {
					PlayerPrefs.SetString("SoundOn", "True");
					PlayerPrefs.Save();
					audio.PlayOneShot(buttonClick);
				}
			}
			if( GUI.Button (new Rect(Screen.width*0.8f, Screen.height*0.7f, Screen.height*0.15f, Screen.height*0.15f), string.Empty, guiSkin.customStyles [13]))
			{
				// Opening help stops game time, and both the Back button and Escape set it back to
				// 1.
				isHelp=true;
				audio.PlayOneShot(buttonClick);
				Time.timeScale=0;
			}
		}
		else if (isHelp)
		{
			
			GUI.DrawTexture(new Rect(Screen.width*0.1f, Screen.height*0.1f, Screen.width*0.8f, Screen.height*0.8f), helpbg);
			
			if( GUI.Button (new Rect(Screen.width-Screen.width*0.18f, Screen.height*0.32f, Screen.width*0.18f, Screen.height*0.105f), texBack, guiSkin.customStyles [0]))
			{
				isHelp=false;
				Time.timeScale=1;
			}
		}
		else if (isQuit)
		{
			
			GUI.DrawTexture(new Rect(Screen.width*0.25f, Screen.height*0.25f, Screen.width*0.55f, Screen.height*0.5f), texQuit);
			
			// Both quit-panel buttons share style 0: the left one quits the application, the right
			// one only closes the panel.
			if( GUI.Button (new Rect(Screen.width*0.26f, Screen.height*0.3f+Screen.height*0.28f, Screen.height*0.25f, Screen.height*0.13f), string.Empty, guiSkin.customStyles [0]))
			{
				Application.Quit ();
			}
			if( GUI.Button (new Rect(Screen.width*0.26f+Screen.width*0.335f, Screen.height*0.3f+Screen.height*0.28f, Screen.height*0.25f, Screen.height*0.13f), string.Empty, guiSkin.customStyles [0]))
			{
				isQuit=false;
			}
		}
	}
	
	void makeSound()
	{
		
		// isAudio lets the countdown clip play at most once, and audio listening then moves from
		// this object to camObj.
		if(isAudio){
			audio.PlayOneShot(ThreeTwoOne);
		}
		isAudio = false;
		camObj.GetComponent<AudioListener>().enabled = true;
		transform.GetComponent<AudioListener>().enabled = false;
	}
	
	void Load()
	{
		// Only the indicator's style is set here; nothing in this method starts or stops it.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
	}
}
