/*
 * Runs the main menu. Start loads every texture into GUIStyles, decides whether the rating prompt
 * appears, and builds the two title sprites. OnGUI then redraws each frame. The showRateMe and
 * showSettings flags decide which controls appear. The two mode buttons set startLoading, which
 * Update reads: it advances the spinner frame and, after a short countdown, loads the scene chosen
 * by that value. The settings panel reads volumes from AudioFactory on every GUI pass and writes
 * them back.
 */
using System;
using SimpleJSON;
using UnityEngine;

public class MainMenuButtonFactory : MonoBehaviour {
	public Sprite titleBubble;
	public Sprite titleBash;
	
	public Texture classicButton, 
								classicButtonPressed, 
								survivalButton,
								survivalButtonPressed,
								fbButton,
								fbButtonPressed,
								settingsButton,
								settingsButtonPressed;
		
	private GUIStyle survivalButtonStyle = new GUIStyle();
	private GUIStyle classicButtonStyle = new GUIStyle();
	private GUIStyle fbButtonStyle = new GUIStyle();
	private GUIStyle settingsButtonStyle = new GUIStyle();
	private GUIStyle settingTextStyle = new GUIStyle();
	private GUIStyle silderThumbStyle = new GUIStyle();
	private GUIStyle silderBgStyle = new GUIStyle();
	private GUIStyle silderTextStyle = new GUIStyle();
	private GUIStyle seTextStyle = new GUIStyle();
	private GUIStyle bgmTextStyle = new GUIStyle();
	private GUIStyle okButtonStyle = new GUIStyle();
	
	private GUIStyle rateMeImageStyle = new GUIStyle();
	private GUIStyle rateMeNowButtonStyle = new GUIStyle();
	private GUIStyle rateMeLaterButtonStyle = new GUIStyle();
	private GUIStyle rateMeNeverButtonStyle = new GUIStyle();
		
	private Texture rateMeImage, 
				rateMeNowButton, rateMeNowButtonPressed,
				rateMeLaterButton, rateMeLaterButtonPressed,
				rateMeNeverButton, rateMeNeverButtonPressed;
	
	private Texture settingText;
	private Texture blackTransparent;
	
	private float menuWidth;
	private float menuHeight;
	private Texture silderBg;
	private Texture silderThumb;
	private Texture bgmText;
	private Texture seText;
	private Texture pauseBackground;
	private Texture okButton;
	private Texture okButtonPressed;
	
	private bool showRateMe = false;
	private bool showSettings = false;
	
	private FeedbackDisplay feedbackDisplay;
	
	private AudioFactory audioFactory;
	
	private int loadNextStage = 0;
	
	private Texture[] loadingTextures;
	
	void Start ()
	{
		audioFactory = AudioFactory.GetInstance();
		audioFactory.playBGM("Audio/main_menu_background");
		showSettings = false;
		
		// The settings panel is 80% of the screen wide and 60% high; drawSettingsMenu centres it
		// and sizes its sliders from menuWidth.
		menuWidth = Screen.width * 0.8f;
		menuHeight = Screen.height * 0.6f;
		
		// Loads nine spinner frames, named by their index under LoadingAssets; Update cycles
		// loadingIndex through them.
		loadingTextures = new Texture[9];
		for(int i=0;i<loadingTextures.Length;i++)
		{
			loadingTextures[i] = Resources.Load("Images/LoadingAssets/"+i, typeof(Texture)) as Texture;
		}
		
		Application.targetFrameRate = 60;
		// Resets the time scale so the Time.deltaTime countdowns in Update actually advance; at a
		// scale of 0 they would never expire.
		Time.timeScale = 1;
		
		AdMob.initAdMob();
		
		// The analytics setup is wrapped with an empty catch, so a failure there does not stop the
		// rest of Start.
		try
		{
		    Mixpanel.Token = "YOUR_MIXPANEL_TOKEN";
    		Mixpanel.DistinctID = SystemInfo.deviceUniqueIdentifier;
    		Mixpanel.SuperProperties.Add("platform", Application.platform.ToString());
    		Mixpanel.SuperProperties.Add("quality", QualitySettings.names[QualitySettings.GetQualityLevel()]);
    		Mixpanel.SuperProperties.Add("fullscreen", Screen.fullScreen);
    		Mixpanel.SuperProperties.Add("resolution", Screen.width+"x"+Screen.height);
	    } catch(Exception){}
		
		// Start needs an object tagged Feedback that carries a FeedbackDisplay; without one this
		// throws and nothing after it runs.
		feedbackDisplay = GameObject.FindGameObjectWithTag("Feedback").GetComponent<FeedbackDisplay>();
		
		// These loads overwrite the public sprite and texture fields, so anything assigned to them
		// in the inspector is replaced.
		titleBash = Resources.Load("Images/MainMenuAssets/title_bash", typeof(Sprite)) as Sprite;
		titleBubble = Resources.Load("Images/MainMenuAssets/title_bubble", typeof(Sprite)) as Sprite;
		classicButton = Resources.Load("Images/MainMenuAssets/button_classic", typeof(Texture)) as Texture;
		classicButtonPressed = Resources.Load("Images/MainMenuAssets/button_classic_pressed", typeof(Texture)) as Texture;
		survivalButton = Resources.Load("Images/MainMenuAssets/button_survival", typeof(Texture)) as Texture;
		survivalButtonPressed = Resources.Load("Images/MainMenuAssets/button_survival_pressed", typeof(Texture)) as Texture;
		fbButton = Resources.Load("Images/MainMenuAssets/button_fb", typeof(Texture)) as Texture;
		fbButtonPressed = Resources.Load("Images/MainMenuAssets/button_fb_pressed", typeof(Texture)) as Texture;
		settingsButton = Resources.Load("Images/MainMenuAssets/button_settings", typeof(Texture)) as Texture;
		settingsButtonPressed = Resources.Load("Images/MainMenuAssets/button_settings_pressed", typeof(Texture)) as Texture;
		
		settingText = Resources.Load("Images/InGameAssets/settings_text", typeof(Texture)) as Texture;
		silderThumb = Resources.Load("Images/InGameAssets/silder_handle", typeof(Texture)) as Texture;
		silderBg = Resources.Load("Images/InGameAssets/silder_on", typeof(Texture)) as Texture;
		bgmText = Resources.Load("Images/InGameAssets/PauseMenu/sound_bgm_title", typeof(Texture)) as Texture;
		seText = Resources.Load("Images/InGameAssets/PauseMenu/sound_se_title", typeof(Texture)) as Texture;
		pauseBackground = Resources.Load("Images/InGameAssets/game_menu_background", typeof(Texture)) as Texture;
		
		okButton = Resources.Load("Images/InGameAssets/Tut/ok_button", typeof(Texture)) as Texture;
		okButtonPressed = Resources.Load("Images/InGameAssets/Tut/ok_button_pressed", typeof(Texture)) as Texture;
		
		rateMeImage = Resources.Load("Images/InGameAssets/RateMe/rateme", typeof(Texture)) as Texture;
		rateMeNowButton = Resources.Load("Images/InGameAssets/RateMe/rate_now", typeof(Texture)) as Texture;
		rateMeNowButtonPressed = Resources.Load("Images/InGameAssets/RateMe/rate_now_pressed", typeof(Texture)) as Texture;
		rateMeLaterButton = Resources.Load("Images/InGameAssets/RateMe/rate_later", typeof(Texture)) as Texture;
		rateMeLaterButtonPressed = Resources.Load("Images/InGameAssets/RateMe/rate_later_pressed", typeof(Texture)) as Texture;
		rateMeNeverButton = Resources.Load("Images/InGameAssets/RateMe/rate_never", typeof(Texture)) as Texture;
		rateMeNeverButtonPressed = Resources.Load("Images/InGameAssets/RateMe/rate_never_pressed", typeof(Texture)) as Texture;
		
		// GUIStyle backgrounds take Texture2D. The normal image shows at rest and the active image
		// shows while the button is held.
		classicButtonStyle.normal.background = (Texture2D)classicButton;
		classicButtonStyle.active.background = (Texture2D)classicButtonPressed;
		survivalButtonStyle.normal.background = (Texture2D)survivalButton;
		survivalButtonStyle.active.background = (Texture2D)survivalButtonPressed;
		fbButtonStyle.normal.background = (Texture2D)fbButton;
		fbButtonStyle.active.background = (Texture2D)fbButtonPressed;
		settingsButtonStyle.normal.background = (Texture2D)settingsButton;
		settingsButtonStyle.active.background = (Texture2D)settingsButtonPressed;
		settingTextStyle.normal.background = (Texture2D)settingText;
		seTextStyle.normal.background = (Texture2D)seText;
		bgmTextStyle.normal.background = (Texture2D)bgmText;
		silderThumbStyle.normal.background = (Texture2D)silderThumb;
		silderBgStyle.normal.background = (Texture2D)silderBg;
		okButtonStyle.normal.background = (Texture2D)okButton;
		okButtonStyle.active.background = (Texture2D)okButtonPressed;
		
		rateMeImageStyle.normal.background = (Texture2D)rateMeImage;
		rateMeNowButtonStyle.normal.background = (Texture2D)rateMeNowButton;
		rateMeNowButtonStyle.active.background = (Texture2D)rateMeNowButtonPressed;
		rateMeLaterButtonStyle.normal.background = (Texture2D)rateMeLaterButton;
		rateMeLaterButtonStyle.active.background = (Texture2D)rateMeLaterButtonPressed;
		rateMeNeverButtonStyle.normal.background = (Texture2D)rateMeNeverButton;
		rateMeNeverButtonStyle.active.background = (Texture2D)rateMeNeverButtonPressed;
		
		silderThumbStyle.normal.background = (Texture2D)silderThumb;
		silderBgStyle.normal.background = (Texture2D)silderBg;
		
		blackTransparent = Resources.Load("Images/black_transparent", typeof(Texture)) as Texture;
		
		// The prompt is a candidate only once highestLevel reaches 3 and neverShow is still unset.
		showRateMe = (PlayerPrefs.GetInt("highestLevel", 0) >= 3
					&& PlayerPrefs.GetInt("neverShow", 0)==0);
		
		// rateMeTime holds milliseconds saved by "later". Subtracting one day (86,400,000 ms) from
		// now means the prompt returns only after more than a day has passed; a value saved at T
		// shows again once now exceeds T+86,400,000.
		if(showRateMe && !PlayerPrefs.GetString("rateMeTime", string.Empty).Equals(string.Empty))
		{
			long currentTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - 24L*60*60*1000;
			showRateMe = currentTime > Convert.ToInt64(PlayerPrefs.GetString("rateMeTime", string.Empty));
		}
		
		// Runs last, because the title sprites it assigns are loaded above.
		createTitleGameObjects();
	}
	
	/// <summary>
	/// Seconds left before the spinner moves to its next frame.
	/// </summary>
	float delay = 0.1f;
	int loadingIndex = 0;
	
	/// <summary>
	/// Seconds from a mode button press until the scene load; it only counts down while
	/// startLoading is nonzero.
	/// </summary>
	float spinForTwoSecond = 1.5f;
	
	void Update(){
		
		// Escape, which is also the Android back key in Unity, quits the application from the
		// menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		// The spinner timer runs every frame, even when nothing is loading, so the frame index is
		// already moving when the spinner appears.
		delay -= Time.deltaTime;
		
		if(delay < 0)
		{
			// Frames cycle through all nine textures.
			loadingIndex = (loadingIndex+1)%loadingTextures.Length;
			// Frames advance every 0.1 s, so a full nine-frame loop takes about 0.9 s.
			delay = 0.1f;
		}
		
		// startLoading is 0 when idle, 1 for GamePlay and 2 for SurvivalMenu.
		if(startLoading!=0)
		{
			spinForTwoSecond-=Time.deltaTime;
			
			if(spinForTwoSecond<0)
			{
				if(startLoading == 1)
				{
					Application.LoadLevel("GamePlay");
				}else
				{
					Application.LoadLevel("SurvivalMenu");
				}
				// Clearing the flag stops LoadLevel from being called again on later frames.
				startLoading = 0;
			}
		}
	}
	
	/// <summary>
	/// Called from OnGUI on every GUI event while showSettings is true. It draws a dim overlay and
	/// a centred panel, then two volume sliders and an OK button that clears the flag.
	/// </summary>
	void drawSettingsMenu()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), blackTransparent, ScaleMode.StretchToFill, true, 10);
		
		GUI.DrawTexture(new Rect((Screen.width-menuWidth)/2, (Screen.height-menuHeight)/2,
			menuWidth, menuHeight), pauseBackground, ScaleMode.StretchToFill, true, 10);
			
		float settingTextWidth = Screen.width*0.47f;
		GUI.Label(new Rect((Screen.width-settingTextWidth)/2, Screen.height*0.25f,
			settingTextWidth, settingTextWidth*0.27f), string.Empty, settingTextStyle);
		
		// Replaces the global GUI.skin slider styles. Any slider drawn later with the default skin
		// uses these images too.
		GUI.skin.horizontalSlider = silderBgStyle;
		GUI.skin.horizontalSliderThumb = silderThumbStyle;

		// The thumb is 10% of the panel width; on a 1080-wide screen, menuWidth is 864 and the
		// thumb is 86.4 wide.
		GUI.skin.horizontalSliderThumb.fixedWidth = menuWidth*0.1f;
				
		silderTextStyle.alignment = TextAnchor.MiddleLeft;
		silderTextStyle.fontSize = (int)(menuWidth*0.05f);
		
		silderTextStyle.normal.textColor = new Color(0.3f, 1.0f, 1.0f, 1.0f);
		
		// Layout example for a screen 1000 wide: menuWidth is 800 and textWidth is 140, so
		// sliderXPos = (1000-672)/2+140 = 304. sliderWidth = 600-140 = 460, and the percent label
		// starts at 764.
		float textWidth = Screen.width*0.14f;
		
		float sliderXPos = (Screen.width-menuWidth*0.84f)/2+textWidth;
		float sliderWidth = menuWidth*0.75f-textWidth;
		
		GUI.Label(new Rect((Screen.width-menuWidth)/2 + Screen.width*0.05f, Screen.height*0.405f,
			textWidth, textWidth*0.38f), string.Empty, bgmTextStyle);
		
		// The slider shows the factory's current volume and the truncated int result is stored
		// straight back, so AudioFactory is the only place the value lives between frames.
		int bgmSliderValue = (int)GUI.HorizontalSlider(new Rect(sliderXPos, Screen.height*0.4f,
			sliderWidth, menuWidth*0.1f),audioFactory.getBGMVolume(), 0, 100);
		audioFactory.setBGMVolume(bgmSliderValue);
		
		
		GUI.Label(new Rect(sliderXPos+sliderWidth, Screen.height*0.4f,
			menuWidth*0.2f, menuWidth*0.1f), bgmSliderValue+"%", silderTextStyle);
	
		float textWidth2 = Screen.width*0.1f;
		GUI.Label(new Rect((Screen.width-menuWidth)/2 + Screen.width*0.05f, Screen.height*0.515f,
			textWidth2, textWidth2*0.64f), string.Empty, seTextStyle);	
		
		int seSliderValue = (int)GUI.HorizontalSlider(new Rect(sliderXPos, Screen.height*0.52f,
			sliderWidth, menuWidth*0.1f), audioFactory.getSEVolume(), 0, 100);
		
		audioFactory.setSEVolume(seSliderValue);
		
		GUI.Label(new Rect(sliderXPos+sliderWidth, Screen.height*0.52f,
			menuWidth*0.2f, menuWidth*0.1f), seSliderValue+"%", silderTextStyle);
		
		float buttonWidth = Screen.width*0.55f;
		
		if(GUI.Button(new Rect((Screen.width-buttonWidth)/2, Screen.height*0.65f,
			buttonWidth, Screen.height*0.08f), string.Empty, okButtonStyle))
		{
			showSettings = false;
		}	
	}
	
	int startLoading = 0;
	
	void OnGUI()
	{
		// Depth 0 draws this GUI in front of OnGUI scripts with a higher depth.
		GUI.depth = 0;
				
		// The mode buttons are hidden while either popup is open. They stay clickable during
		// loading, and a later press overwrites startLoading.
		if(!showRateMe && !showSettings)
		{
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.width*0.3f), string.Empty, survivalButtonStyle)){
					
				startLoading = 2;
				
				audioFactory.playButtonPress(AudioFactory.BUTTON_CLICK);
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.5f, Screen.width * 0.6f, Screen.width*0.3f), string.Empty, classicButtonStyle)){
				
				// Classic mode passes this fixed value to Level before GamePlay loads.
				Level.setLevel(99999);
				startLoading = 1;
				audioFactory.playButtonPress(AudioFactory.BUTTON_CLICK);
			}
		}
		
		// The spinner shows whichever frame Update last selected.
		if(startLoading!=0)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.3f, Screen.height*0.4f,
				Screen.width*0.4f, Screen.width*0.4f), loadingTextures[loadingIndex], ScaleMode.StretchToFill, true, 0);
		}
		
		// Only the settings panel hides these two buttons; they stay drawn underneath the rating
		// prompt.
		if(!showSettings)
		{
			if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.85f, Screen.width * 0.15f, Screen.width*0.15f), string.Empty, fbButtonStyle)){
			
				audioFactory.playButtonPress(AudioFactory.BUTTON_CLICK);
				// Toggles the session. A login finishes asynchronously in FacebookDelegate, while
				// a logout reports at once.
				if (!FB.IsLoggedIn) {
					FB.Login("public_profile publish_actions user_friends", FacebookDelegate);
				}else{
					FB.Logout();
					feedbackDisplay.showMessage("Logged out!", 2f);
				}
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.825f, Screen.height * 0.85f, Screen.width * 0.15f, Screen.width*0.15f), string.Empty, settingsButtonStyle)){
					
				audioFactory.playButtonPress(AudioFactory.BUTTON_CLICK);
				showSettings = true;
			}
		}
		
		if(showSettings)
		{
			drawSettingsMenu();
		}
		
		if(showRateMe)
		{
			// Prompt layout for a 1000x1600 screen: the image is 800 by 858.4 with its top at
			// 370.8. The first button's top sits at the image's middle (800), with buttons 600 by
			// 108.8. Each next button is 1.25 button heights lower, at about 936 and 1072.
			float rateTextWidth = Screen.width*0.8f;
			
			float rateTextHeight = rateTextWidth*1.073f;
			
			GUI.Label(new Rect((Screen.width-rateTextWidth)/2, (Screen.height-rateTextHeight)/2, rateTextWidth, rateTextHeight),
				string.Empty, rateMeImageStyle);
			
			float buttonWidth = Screen.width*0.6f;
			float buttonHeight = buttonWidth/5.517f;
			
			if(GUI.Button(new Rect((Screen.width-buttonWidth)/2, (Screen.height-rateTextHeight)/2+rateTextHeight/2, buttonWidth, buttonHeight),
				string.Empty, rateMeNowButtonStyle))
			{
				//Open market
				string applicationBundleID = "com.example.bubblebash";
				string url = "market://details?id=" + applicationBundleID;
            	Application.OpenURL(url);
				
				// Choosing to rate also sets neverShow, so the prompt never returns.
				PlayerPrefs.SetInt("neverShow", 1);
				PlayerPrefs.Save();
				showRateMe = false;
			}
			
			if(GUI.Button(new Rect((Screen.width-buttonWidth)/2, (Screen.height-rateTextHeight)/2+rateTextHeight/2+buttonHeight*1.25f, buttonWidth, buttonHeight),
				string.Empty, rateMeLaterButtonStyle))
			{
				//Remind me later, puts the current time to the pref
				long currentTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				// Saves the current time in milliseconds as a string; Start parses it back and
				// waits one day before prompting again.
				PlayerPrefs.SetString("rateMeTime", string.Empty+currentTime);
				PlayerPrefs.Save();
				showRateMe = false;
			}
			
			if(GUI.Button(new Rect((Screen.width-buttonWidth)/2, (Screen.height-rateTextHeight)/2+rateTextHeight/2+buttonHeight*1.25f*2, buttonWidth, buttonHeight),
				string.Empty, rateMeNeverButtonStyle))
			{
				//Never again
				PlayerPrefs.SetInt("neverShow", 1);
				PlayerPrefs.Save();
				showRateMe = false;
			}
		}
	}
	
	/// <summary>
	/// Handles a dialog "complete" event. It removes itself first so it runs once, then records the
	/// choice in the same prefs the on-screen buttons use.
	/// </summary>
	void OnRatePopUpClose(CEvent e)
	{
		e.dispatcher.removeEventListener("complete", OnRatePopUpClose);
		showRateMe = false;
		
		// The result arrives as boxed data: it is unboxed to int, then cast to MNDialogResult.
		// Values outside the three cases only hide the prompt.
		switch((MNDialogResult)(int)e.data)
		{
			case MNDialogResult.RATED:
				//If they rated you can save it so they wont be asked later on for rating
				PlayerPrefs.SetInt("neverShow", 1);
				break;
			case MNDialogResult.REMIND:
				long currentTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				PlayerPrefs.SetString("rateMeTime", string.Empty+currentTime);
				break;
			case MNDialogResult.DECLINED:
				PlayerPrefs.SetInt("neverShow", 1);
				break;
		}
		// Saving after the switch persists whichever pref was changed.
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Parses the login result text as JSON and reports success only when is_logged_in reads true.
	/// Any exception during parsing shows the failure message instead.
	/// </summary>
	public void FacebookDelegate(FBResult result) {
        Debug.Log("SUCESS! " + result.Text);
		
		try{
			JSONNode N = JSON.Parse(result.Text);
			
			bool isLoggedIn = N["is_logged_in"].AsBool;
			
			if(isLoggedIn)
			{
				feedbackDisplay.showMessage("Login Successful!", 3f);
			}else{
				feedbackDisplay.showMessage("Error! Login Failed!", 3f);
			}
		}catch(System.Exception)
		{
			feedbackDisplay.showMessage("Error! Login Failed!", 3f);
		}
    }
	
	/// <summary>
	/// Both title objects are children of this object, so they move with it and are destroyed with
	/// it.
	/// </summary>
	private void createTitleGameObjects()
	{
		//Bubble
		GameObject bbl = new GameObject();
		bbl.name = "Bubble";
		bbl.transform.parent = gameObject.transform;
		
		SpriteRenderer sr = bbl.AddComponent<SpriteRenderer>();
		sr.sprite = titleBubble;		

		//Bash
		GameObject bsh = new GameObject();
		bsh.name = "Bash";
		bsh.transform.parent = gameObject.transform;
		
		SpriteRenderer sr2 = bsh.AddComponent<SpriteRenderer>();
		sr2.sprite = titleBash;
		
		positionBubbleTitle(bbl, bsh);
	}
	
	/// <summary>
	/// Sizes each sprite to a fraction of the screen, then places it from the screen's world
	/// bounds. The bubble sits 40% across and 13% down at z -0.5. The bash sits further right and
	/// lower, 70% across and 19% down, at z -1, so the two overlap.
	/// </summary>
	private void positionBubbleTitle(GameObject tfBubble, GameObject tfBash)
	{
		FuncUtil.ResizeSpriteToScreen(tfBubble, 0.7f, 0.18f);
		FuncUtil.ResizeSpriteToScreen(tfBash, 0.45f, 0.11f);
		
		float screenTop = ScreenUtil.getScreenTopInWorldCoordinate();
		float screenLeft = ScreenUtil.getScreenLeftInWorldCoordinate();
		float screenWidth = ScreenUtil.getScreenWidthInWorldCoordinate();
		float screenHeight = ScreenUtil.getScreenHeightInWorldCoordinate();
		
		float bubbleY = screenTop - screenHeight*0.13f;
		float bubbleX = screenLeft + screenWidth*0.4f;
		
		tfBubble.transform.position = new Vector3(bubbleX, bubbleY, -0.5f);
		
		float bashY = screenTop - screenHeight*0.19f;
		float bashX = screenLeft + screenWidth*0.7f;
		
		tfBash.transform.position = new Vector3(bashX, bashY, -1f);
	}
}
