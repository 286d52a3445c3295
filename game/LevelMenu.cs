/*
 * Draws the main menu with Unity's immediate-mode GUI: a title screen, then a level picker with a
 * quit/rate dialog and a music settings overlay. Awake reads the saved music flag and
 * unlocked-level count from PlayerPrefs, clamps the count, and builds every button rectangle from
 * the screen size. Each frame, OnGUI chooses what to draw from the flags ismanuLevel, isQuite,
 * soundSetting and rateUs, which the buttons and Update's Escape key toggle. Interstitial ads run
 * after a random delay through Invoke, and parity counters kept in PlayerPrefs choose which ad
 * network to try first. Picking a level saves its index under "loadLevel" and loads its scene.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook;


public class LevelMenu : MonoBehaviour, ILeaderboardListener {
	
	public string textmoregame;
	public Texture2D TitleImg;
	public Texture2D musicOnText,musicoffText, txtQuit;
	public Texture bg;
	/// <summary>
	/// Indexed by counter. Awake caps unlockedLevels at Count - 1, so an empty list leaves it at
	/// -1, and ManueLevel guards against that before indexing.
	/// </summary>
	public List<Levels> levels;
	/// <summary>
	/// Only raises the saved count for this session and is never written back to PlayerPrefs. For
	/// example, a default of 3 with a saved value of 1 gives 3.
	/// </summary>
	public int defaultUnlockedLavels = 0;
	public Texture2D LevelLocked;
	/// <summary>
	/// When true, the picker opens on the highest unlocked level instead of the inspector value of
	/// counter.
	/// </summary>
	public bool showLatestLavel = false;
	public GUISkin skins;
	/// <summary>
	/// Index into levels of the level on show. The next and previous buttons keep it between 0 and
	/// levels.Count - 1.
	/// </summary>
	public int counter;
	public Texture2D SettingBg;
	public AndroidPlugin androidPlugin;
	public GoogleMobileAdsScript googleMobileAdsScript;
	public StartAppAds startAppAds;
	public string ExitText;
	
    /// <summary>
    /// ismanuLevel switches from the title screen to the picker, isQuite shows the quit dialog, and
    /// soundSetting shows the settings overlay.
    /// </summary>
    private bool ismanuLevel, isQuite,isMusicOn,  soundSetting;
	private Rect rectPlay, rectLavelBg, PlayBg, rectLavelTexture, misObj, recFullScreen, recTitle, recStartGame;
	private Rect recQuitBg, recExitTitle, recExitYes, recExitNo, recShareApp, recRateUs;
	private Rect recSettingBg, recSettingMusic, recCloseSetting;
	private Rect recExitText, recMoreApps, recSettings, recSignPosition;
	private Rect recLeaderboard, recAchivements, recMoreGames;
	private Rect recNextLevel, recPrevLevel, rectRate1to3, rectRate4to5;
	/// <summary>
	/// A latch so the end interstitial is scheduled only once per opening of the quit dialog. Any
	/// other screen that draws resets it. rateUs switches the quit dialog to the star choice.
	/// </summary>
	private bool isAdmobIntersialIsShowingOnEnd, rateUs;
	private Levels level;
	/// <summary>
	/// These initializers are replaced in Awake, where the rectangles are built.
	/// </summary>
	private float SW = Screen.width;
	private float SH = Screen.height;
	
	public float localSpeed = 5.0f;
	/// <summary>
	/// Highest level index that can be played. Every index up to and including it gets a play
	/// button.
	/// </summary>
	private int unlockedLevels = 1;
	/// <summary>
	/// These sizes are fractions of the screen width or height and are multiplied by SW or SH when
	/// the rectangles are built.
	/// </summary>
	public float playBtnWidth = 0.14f;
	public float playBtnHeight = 0.26f;
	public float levelBtnWidth = 0.14f;
	public float levelBtnHeight = 0.26f;
	public float backBtnWidth = 0.26f;
	public float backBtnHeight = 0.26f;
	public float left = 0.2f;
	public float top =0.2f;
	public float width = 0.2f;
	public float height = 0.2f;
	
	[System.Serializable]
	public class Levels {
		public string sceneNameToLoad;
		public Texture2D levelTexture, levelBackground, PlayBackground;
		public string missionObjective;
		public bool showLoadProgress = true;
	}
	
	void Awake(){
		
		// ActivateApp needs an initialized SDK, so when the SDK is not ready yet it runs in the
		// Init callback.
		if(FB.IsInitialized){
			FB.ActivateApp();
		}else{
			//Handle FB.Init
			FB.Init(delegate(){
				FB.ActivateApp();
			},null);
		}

		SW = Screen.width;
		SH = Screen.height;
		//variables
		isMusicOn = PlayerPrefs.GetString("MusicOn", "True") == "True";
		// The default of 0 means that on a fresh install only the first level is unlocked.
		unlockedLevels = PlayerPrefs.GetInt("unlockedLevels",0);		
		
		if(defaultUnlockedLavels > 0 && defaultUnlockedLavels > unlockedLevels){
			unlockedLevels = defaultUnlockedLavels;
		}
		
		// A negative saved value is repaired both in memory and in PlayerPrefs.
		if(unlockedLevels < 0){
			PlayerPrefs.SetInt("unlockedLevels",0);
			PlayerPrefs.Save();
			unlockedLevels = 0;
		}
		
		// Caps the count at the last index. For example, with 5 levels and a saved 9 it becomes 4.
		if(unlockedLevels > levels.Count - 1){
			unlockedLevels = levels.Count - 1;
		}	
		
		if(showLatestLavel){
			counter = unlockedLevels;
		}
		// Placed around the centre of PlayBg, whose left edge is at SW/2 - SW*0.01 and whose width
		// is SW*0.3, so its centre is SW*0.15 further right.
		rectPlay = new Rect(SW / 2 - SW * 0.02f/2f + SW*0.15f - playBtnWidth/2, SH*0.25f/2-5 + SH*0.3f /2- SH*playBtnHeight/2, SW*playBtnWidth, SH*playBtnHeight);
		rectLavelTexture = new Rect(SW *0.5f,SH*0.3f/2, SW*levelBtnWidth, SH*levelBtnHeight);
		PlayBg = new Rect(SW / 2 - SW * 0.02f /2, SH*0.25f/2-5, SW*0.3f,SH*0.3f);
		misObj = new Rect(SW / 2 - SW * 0.02f /2, SH*0.3f + SH*0.3f /2, SW*0.3f,SH*0.3f);
		rectLavelBg = new Rect(SW / 2 - SW*0.3f/2, 10, SW*0.6f, SH*0.65f);
		
		recFullScreen = new Rect(0, 0, Screen.width, Screen.height);
		recTitle = new Rect(SW*0.42f, SH*0.38f, SW*0.4f, SH*0.4f);
		// Subtracting a negative fraction moves the button right and down. On a 1000x600 screen x
		// = 500 + 320 = 820 and y = 300 + 90 = 390.
		recStartGame = new Rect(SW/2-SW*-0.64f/2, SH/2-SH*-0.3f/2, SW*0.11f, SH*0.2f);
		
		recQuitBg = new Rect(SW/2-SW*0.3f/2, 10, SW*0.6f, SH*0.65f);
		recExitTitle = new Rect(SW/2-SW*0.3f/2+SW*0.4f/2, 70, SW*0.2f, SW*0.3f);
		recExitYes = new Rect(SW*0.44f, SH*0.3f, SW*0.15f, SH*0.17f);
		recExitNo = new Rect(SW*0.76f, SH*0.3f, SW*0.15f, SH*0.17f);
		
		recShareApp = new Rect(SW/2-SW*0.3f/2+SW*0.17f/2, 10 + SH*0.7f-SH*0.23f, SW*0.2f,SH*0.15f);
		recRateUs =   new Rect(SW/2-SW*0.3f/2+SW*0.6f-SW*0.25f, 10 + SH*0.7f-SH*0.23f, SW*0.2f,SH*0.15f);
		
		recSettingBg = new Rect(SW/2-SW*0.3f/2, 10, SW*0.6f, SH*0.65f);
		recSettingMusic = new Rect(SW/2-SW*0.3f/2+SW*0.6f/2-SW*0.15f/2, 10+SH*0.6f/2-SH*0.2f/2, SW*0.15f, SH*0.3f);
		recCloseSetting = new Rect(SW/2-SW*0.3f/2+SW*0.6f-SW*0.1f, 30, SW*0.07f, SH*0.11f);

		// Bottom-right exit button. recMoreApps sits one button width further left, with a 40
		// pixel gap.
		recExitText = new Rect(SW/2-SW*0.3f/2+SW*0.6f-SW*backBtnWidth, 10+SH*0.6f+55, SW*backBtnWidth, SH*backBtnHeight);
		recMoreApps = new Rect(SW/2-SW*0.3f/2+SW*0.6f-SW*backBtnWidth-SW*backBtnWidth - 40, 10+SH*0.6f+55, SW*backBtnWidth, SH*backBtnHeight);
		recSignPosition = new Rect(SW*0.06f, 20 + SH*0.42f, SW*0.2f, SH*0.14f);
		recLeaderboard = new Rect(SW*0.06f, 20, SW*0.25f, SH*0.14f);
		recAchivements = new Rect(SW*0.06f, 20 + SH*0.14f, SW*0.23f, SH*0.14f);
		recMoreGames = new Rect(SW/2 - SW * 0.02f /2f + SW*0.15f - SW*0.2f/2f,SH*0.25f/2-5 + SH*0.3f /2- SH*0.2f/2f, SW*0.2f,SH*0.2f);
		recNextLevel = new Rect(SW*0.855f, SH*0.13f/2f, SW*0.07f, SH*0.4f);
		recPrevLevel = new Rect(SW*0.38f, SH*0.13f/2f, SW*0.07f, SH*0.42f);
		rectRate1to3 = new Rect(SW*0.42f, SH*0.3f, SW*0.15f, SH*0.17f);
		rectRate4to5 = new Rect(SW*0.75f, SH*0.3f, SW*0.15f, SH*0.17f);
		
		// On Samsung the sign-in, leaderboard and achievement buttons are hidden, so the settings
		// button moves lower.
		if(Global.currentMarkeet == Global.MARKEET.SAMSUNG)
			recSettings = new Rect(SW*0.06f, SH*0.6f + 53, SW*0.2f, SH*0.14f);
		else			
			recSettings = new Rect(SW*0.06f, 20 + SH*0.28f, SW*0.2f, SH*0.14f);
		
		// Keeps the screen from dimming while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Use this for initialization
	void Start () {
		// Requests the ads here so they can finish loading before the delayed ShowIntertitial
		// calls check whether they are loaded.
		googleMobileAdsScript.RequestInterstitial();
		googleMobileAdsScript.RequestBanner();
		googleMobileAdsScript.bannerView.Show();
		
		startAppAds.loadAd();
		// initialise the plugin
		LeadBoltAds.initialize();
		LeadBoltAds.loadModuleToCache();
		// Registers this menu so the plugin can call onConnected after a sign-in.
		androidPlugin.setLeaderboardListener(this);
	}
	
	// Update is called once per frame
	void Update () {
		// Escape opens or closes the quit dialog from any screen and always drops the pending star
		// choice.
		if(Input.GetKeyDown(KeyCode.Escape)){
			rateUs = false;
			isQuite = !isQuite;
		}
	}
	
	/// <summary>
	/// Time of the last 1 to 3 star rating. The start value of -5 keeps the two-second thank-you
	/// label hidden at launch, because -5 + 2 is already in the past.
	/// </summary>
	private float rateMsg = -5;
	
	void OnGUI(){
		if(ismanuLevel){
			ManueLevel();
		}else{
			// The quit dialog replaces the title screen entirely, and returning skips the title
			// drawing.
			if(isQuite){
				GUI.DrawTexture(recFullScreen, bg);
				QuitDialog();
				return;
			}
			isAdmobIntersialIsShowingOnEnd = false;
			GUI.DrawTexture(recFullScreen, bg);
			GUI.DrawTexture(recTitle, TitleImg);
			
			if(GUI.Button(recStartGame, "", skins.customStyles[9])){
				//sounds
				if(isMusicOn)
					GetComponent<AudioSource>().Play();		
				
				Dictionary<string, object> parameters = new Dictionary<string, object>();
				parameters.Add("fb_description", "StartGame");
				FB.AppEvents.LogEvent("fb_mobile_activate_app", null, parameters);
				
				// The menu switches to the level picker at once, while the interstitial follows
				// 0.5 to 1.5 seconds later.
				Invoke("ShowIntertitialOnStart",Random.Range(0.5f,1.5f));
				ismanuLevel = true;
			}
		}
	}
	
	/// <summary>
	/// The outer counter starts odd (1), so the first start skips ads and only bumps it to 2. The
	/// next start tries an ad, and a shown ad makes it odd again, so ads run on every other start.
	/// If no network is loaded, the counter stays even and the next start tries again. The inner
	/// shown parity picks which network goes first: even means Google first, odd means StartApp
	/// first. shown rises only when the preferred network shows, so the order alternates, for
	/// example 1 (StartApp shown) becomes 2 (Google first next time).
	/// </summary>
	void ShowIntertitialOnStart(){
		int menuIntertitialShown = PlayerPrefs.GetInt("menuIntertitialShown",1);
		if(menuIntertitialShown % 2 == 0){		
			int shown = PlayerPrefs.GetInt("menuIntertitialOnStartShown",1);		
			if(shown % 2 == 0){//showing in this case.
				if(googleMobileAdsScript.interstitial.IsLoaded()){
					googleMobileAdsScript.ShowInterstitial();
					menuIntertitialShown++;
					shown++;
				}else if(startAppAds.isAdLoaded()){
					startAppAds.showAd();
					// Reloads right after showing so StartApp has another ad ready for the next
					// call.
					startAppAds.loadAd();
					menuIntertitialShown++;
				}else if(LeadBoltAds.isLeadboltLoaded){
					LeadBoltAds.loadModule();
					menuIntertitialShown++;
				}	   
			}else{//startapp in this case.
				if(startAppAds.isAdLoaded()){
					startAppAds.showAd();
					startAppAds.loadAd();
					menuIntertitialShown++;
					shown++;
				}else if(googleMobileAdsScript.interstitial.IsLoaded()){
					googleMobileAdsScript.ShowInterstitial();
					menuIntertitialShown++;
				}else if(LeadBoltAds.isLeadboltLoaded){
					LeadBoltAds.loadModule();
					menuIntertitialShown++;
				}	
			}			
			// shown is saved only on the branch that tried to show an ad.
			PlayerPrefs.SetInt("menuIntertitialOnStartShown",shown);
		}else{
			menuIntertitialShown++;
		}
		PlayerPrefs.SetInt("menuIntertitialShown",menuIntertitialShown);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Unlike the start path there is no skip turn: every opening of the quit dialog tries an ad.
	/// The single counter starts odd, so Google goes first, and each ad shown flips the order, for
	/// example 1 becomes 2 so StartApp goes first next time. If nothing is loaded, the order stays
	/// the same.
	/// </summary>
	void ShowIntertitialOnEnd(){		
		int menuIntertitialShown = PlayerPrefs.GetInt("menuIntertitialOnEndShown",1);
		if(menuIntertitialShown % 2 == 0){						
			if(startAppAds.isAdLoaded()){
				startAppAds.showAd();
				startAppAds.loadAd();
				menuIntertitialShown++;
			}else if(googleMobileAdsScript.interstitial.IsLoaded()){
				googleMobileAdsScript.ShowInterstitial();
				menuIntertitialShown++;
			}else if(LeadBoltAds.isLeadboltLoaded){
				LeadBoltAds.loadModule();
				menuIntertitialShown++;
			}	   
		}else{
			if(googleMobileAdsScript.interstitial.IsLoaded()){
				googleMobileAdsScript.ShowInterstitial();
				menuIntertitialShown++;
			}else if(startAppAds.isAdLoaded()){
				startAppAds.showAd();
				startAppAds.loadAd();
				menuIntertitialShown++;				
			}else if(LeadBoltAds.isLeadboltLoaded){
				LeadBoltAds.loadModule();
				menuIntertitialShown++;
			}			
		}
		PlayerPrefs.SetInt("menuIntertitialOnEndShown",menuIntertitialShown);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Has three states, checked in order: the star choice while rateUs is set, a thank-you label
	/// for two seconds after a low rating, and otherwise the exit confirmation with share and rate
	/// buttons.
	/// </summary>
	void QuitDialog(){
		GUI.DrawTexture(recQuitBg, txtQuit);
		if(rateUs){
			if(GUI.Button(rectRate1to3, "1 to 3 Stars", skins.customStyles[28])){
				if(isMusicOn)
					GetComponent<AudioSource>().Play();
				FB.Event4Js("fb_mobile_level_achieved", "1_3ClickRateUs");
				// Only a low rating records the time for the thank-you label. A high rating opens
				// the store link instead.
				rateMsg = Time.time;
				rateUs = false;
			}
			if(GUI.Button(rectRate4to5, "4 to 5 Stars", skins.customStyles[29])){
				if(isMusicOn)
					GetComponent<AudioSource>().Play();
				FB.Event4Js("fb_mobile_level_achieved", "4_5ClickRateUs");
				rateUs = false;
				Application.OpenURL(Global.MarkeetLink);
			}
			return;
		}
		// For example, a click at 10.0 s shows the label until 12.0 s, and the exit buttons are
		// hidden during that time.
		if(rateMsg + 2 >= Time.time){
			GUI.Label(rectRate1to3, "Thanks! for feedback.", skins.customStyles[28]);
			return;
		}
		GUI.Label(recExitTitle, ExitText, skins.customStyles[23]);
		if(!isAdmobIntersialIsShowingOnEnd){
			isAdmobIntersialIsShowingOnEnd = true;
			Invoke("ShowIntertitialOnEnd", Random.Range(0.5f,1.5f));
		}
		if(GUI.Button(recExitYes, "Yes", skins.customStyles[27])){
			if(isMusicOn)
				GetComponent<AudioSource>().Play();
			// Shows the native loading spinner while the app quits.
			Load();
			Application.Quit();
		}
		if(GUI.Button(recExitNo, "No", skins.customStyles[27])){
			if(isMusicOn)
				GetComponent<AudioSource>().Play();
			isQuite = false;
			rateUs = false;
		}
		
		if(GUI.Button(recShareApp, "SHARE APP", skins.customStyles[25])){
			// Builds an Android ACTION_SEND intent of type text/plain with a subject and text,
			// then starts it from Unity's current activity through JNI, which opens the system
			// share sheet.
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), Global.shareSubj);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), Global.shareText());
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity",intentObject);
		}
		if(GUI.Button(recRateUs, "RATE APP", skins.customStyles[25])){
			FB.Event4Js("fb_mobile_level_achieved", "ClickRateUs");
			rateUs = true;
		}
		// Clearing this means that closing the quit dialog returns to the picker rather than to
		// the settings overlay.
		soundSetting = false;
	}
	
	/// <summary>
	/// The quit dialog takes precedence, then the settings overlay, which returns early. Otherwise
	/// the side buttons are drawn, followed by the panel for levels[counter] with its play, next
	/// and previous buttons.
	/// </summary>
	void ManueLevel() {
		//Load Skin
		GUI.skin = skins;
		GUI.DrawTexture(recFullScreen, bg);
		
		if(isQuite){
			QuitDialog();
		}else{
			isAdmobIntersialIsShowingOnEnd = false;
			if(soundSetting){
				GUI.DrawTexture(recSettingBg, SettingBg);
				if(isMusicOn){
					if(GUI.Button(recSettingMusic, musicOnText, skins.customStyles[0])){
						// AudioListener.pause silences all audio. The flag is saved as the string
						// "True" or "False", which is the form Awake compares against.
						AudioListener.pause = true;
						PlayerPrefs.SetString("MusicOn","False");
						PlayerPrefs.Save();
						isMusicOn = false;
					}
				}
				else{
					if(GUI.Button(recSettingMusic, musicoffText, skins.customStyles[0])){
						AudioListener.pause = false;
						// Plays the click only after unpausing, so that it can be heard.
						GetComponent<AudioSource>().Play();
						PlayerPrefs.SetString("MusicOn","True");
						PlayerPrefs.Save();
						isMusicOn = true;
					}		
				}
				//close button
				if(GUI.Button(recCloseSetting, "✕", skins.customStyles[22])){
					if(isMusicOn)
						GetComponent<AudioSource>().Play();
					soundSetting = false;
				}
				return;
			}else{
				//exit app
				if(GUI.Button(recExitText, "EXIT", skins.customStyles[24])){
					if(isMusicOn)
						GetComponent<AudioSource>().Play();
					isQuite = true;
					rateUs = false;
				}
				//more apps
				if(GUI.Button(recMoreApps, "MOREAPPS", skins.customStyles[24])){
					if(isMusicOn)
						GetComponent<AudioSource>().Play();
					Application.OpenURL(Global.MoreappsLink);
				}				
				//handle sound
				if(GUI.Button(recSettings, "SETTING", skins.customStyles[26])){
					if(isMusicOn)
						GetComponent<AudioSource>().Play();
					soundSetting = true;
				}				
				
				if(Global.currentMarkeet != Global.MARKEET.SAMSUNG){
					// While a login is in progress the button reads PROCESSING..., but a click
					// still calls signIn.
					if (androidPlugin.isLoginInProcess()) {
						if(GUI.Button(recSignPosition, "PROCESSING...", skins.customStyles[26])){
							if(isMusicOn)
								GetComponent<AudioSource>().Play();
							androidPlugin.signIn();
						}
					} else if (androidPlugin.isSignedIn()) { // if already logged in: offer to log out
						if(GUI.Button(recSignPosition, "SIGN OUT", skins.customStyles[26])){
							if(isMusicOn)
								GetComponent<AudioSource>().Play();
							androidPlugin.signOut();
						}
					} else {  // if not logged in: offer to log in
						if(GUI.Button(recSignPosition, "SIGN IN", skins.customStyles[26])){
							if(isMusicOn)
								GetComponent<AudioSource>().Play();
							androidPlugin.signIn();
						}
					}
					//leaderboard				
					if(GUI.Button(recLeaderboard, "LEADER BOARD", skins.customStyles[26])){
						if(isMusicOn)
							GetComponent<AudioSource>().Play();
						androidPlugin.showLeaderboard("YOUR_LEADERBOARD_ID");
					}		
					//achivements
					if(GUI.Button(recAchivements, "ACHIVEMENT", skins.customStyles[26])){
						if(isMusicOn)
							GetComponent<AudioSource>().Play();
						androidPlugin.showAchievements();
					}		
				}				
			}
			
			// A negative counter can come from showLatestLavel when the list is empty.
			if(levels == null || levels.Count == 0 || counter < 0){
				print("Please set levels.");
				return;
			}
			
			level = levels[counter];
			
			GUI.DrawTexture(rectLavelBg, level.levelBackground);
			GUI.DrawTexture(PlayBg, level.PlayBackground);
			GUI.DrawTexture(rectLavelTexture, level.levelTexture);
			GUI.Label(misObj, level.missionObjective, skins.customStyles[20]);
			
			// For example, with unlockedLevels = 2, indices 0, 1 and 2 get a play button and later
			// ones show the lock.
			if(unlockedLevels >= counter){				
				if(GUI.Button(rectPlay, "", skins.customStyles[9])){				
					//sounds
					if(isMusicOn)
						GetComponent<AudioSource>().Play();
					
					if(level.showLoadProgress)
						Load();
					// Saved before the scene loads so the next scene can read "loadLevel".
					SetSelectedLevel(counter);
					Application.LoadLevel(level.sceneNameToLoad);				
				}  
			}else{
				// At index 10, a locked level shows a MORE GAMES button in place of the lock
				// image.
				if(counter == 10){					
					if(GUI.Button(recMoreGames, "MORE GAMES", skins.customStyles[26])){					
						//sounds
						if(isMusicOn)
							GetComponent<AudioSource>().Play();
						FB.Event4Js("fb_mobile_level_achieved", "ClickMoreGames");
						Application.OpenURL(Global.MoreappsLink);
					}
				}else{
					GUI.DrawTexture(rectPlay, LevelLocked);
				}
			}
			
			//next button
			if(counter >= levels.Count - 1){
				
			}else{		
				// Shown only below the last index, so counter never passes levels.Count - 1.
				if(GUI.Button(recNextLevel,"", skins.customStyles[8])){				
					//sounds
					if(isMusicOn)
						GetComponent<AudioSource>().Play();
					counter ++;	
				}
			}
			
			//prev button
			if(counter <= 0){
				
			}else{		
				// Shown only above index 0, so counter never drops below 0 here.
				if(GUI.Button(recPrevLevel,"", skins.customStyles[10])){				
					//sounds
					if(isMusicOn)
						GetComponent<AudioSource>().Play();
					counter --;		
					if(counter < 0){
						Load();
						Application.LoadLevel("Menu");
					}
				}
			}
		}
	}
	
	void SetSelectedLevel(int level) {
		PlayerPrefs.SetInt("loadLevel", level);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Starts the native large activity spinner, which stays up while a scene loads or the app
	/// quits.
	/// </summary>
	void Load() {
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
	
	#region ILeaderboardListener implementation
	void ILeaderboardListener.loginSuccessfully () {
	}
	void ILeaderboardListener.loginCanceled (){
		
	}
	void ILeaderboardListener.noNetwork (){
		
	}
	/// <summary>
	/// Called through the listener registered in Start once sign-in connects, and pushes
	/// leaderboard data through Global.
	/// </summary>
	void ILeaderboardListener.onConnected (string displayName, bool hasHiResImage, string hiResImageUrl, bool hasIconImage, string iconImageUrl) {
		Global.UPDATE_LEADERBOARD(androidPlugin);
	}
	#endregion
	
	#region FB.Init() example
	private static InitDelegate m;
	
	void LoginCallback(FBResult result)
	{
		if (FB.IsLoggedIn)
		{
		}
	}
	#endregion


	#region FB.AppRequest example
	/// <summary>
	/// Prints the response text when a result comes back, and ignores a null result.
	/// </summary>
	private void appRequestCallback(FBResult result) {
    if (result != null) {
        print (result.Text);
    }
}
	#endregion 
}
