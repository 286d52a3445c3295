using System.Linq;
using UnityEngine;
using Xunit;

// The main menu (scene "Menu").
public class MenuTests {

	static LevelMenu Menu() { return Play.Get<LevelMenu>(); }

	/// <summary>
	/// The "play" click on the title screen opens the level picker, where the later clicks happen.
	/// </summary>
	static void Picker() {
		Play.Load("Menu");
		Play.Click("play");
	}

	[Fact]
	public void TitlePlayOpensPickerLogsAndSchedulesInterstitial() {
		Picker();
		Assert.True(Play.Shows("EXIT") && Play.Shows("next"));
		Assert.True(Play.Get<AudioSource>().isPlaying);
		Assert.True(Play.Did("Facebook event fb_mobile_activate_app fb_description=StartGame"));
		// The menu interstitial counter is still unset at 0.4 s after play and has been stored as
		// 2 by 1.5 s.
		Engine.Run(0.4f);
		Assert.Equal(-1, PlayerPrefs.GetInt("menuIntertitialShown", -1));
		Engine.Run(1.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("menuIntertitialShown", -1));
	}

	[Fact]
	public void NextAndPrevChangeTheLevelShown() {
		Picker();
		Assert.False(Play.Shows("prev"));
		Play.Click("next");
		// The labels are one-based: after a single "next", the second level and its mission text
		// are shown.
		Assert.True(Play.Shows("level 2") && Play.Shows("level background 2") && Play.Shows("play background 2") && Play.Shows("Mission 2: clear checkpoint 2"));
		// Eleven levels in all: the last one has no "next", and "prev" goes back one.
		for(int i = 0; i < 9; i++)
			Play.Click("next");
		Assert.True(Play.Shows("level 11"));
		Assert.False(Play.Shows("next"));
		Play.Click("prev");
		Assert.True(Play.Shows("level 10"));
	}

	[Fact]
	public void UnlockedLevelLoadsItsScene_LockedShowsLockOrMoreGames() {
		Picker();
		Play.Click("next");
		// Level 2 is locked by default, so its "play" is not shown.
		Assert.True(Play.Shows("locked"));
		Assert.False(Play.Shows("play"));
		// counter is set and a frame drawn before clicking, so the menu shows "MORE GAMES" at 10
		// and "play" again at 0.
		Menu().counter = 10;
		Engine.Frame();
		Play.Click("MORE GAMES");
		Assert.True(Play.Did("Open URL " + Global.MoreappsLink) && Play.Did("Facebook event fb_mobile_level_achieved ClickMoreGames"));
		Menu().counter = 0;
		Engine.Frame();
		Play.Click("play");
		Assert.True(Play.Did("Activity indicator started"));
		// Playing the first level saves loadLevel 0, starts the activity indicator and loads the
		// game scene.
		Assert.Equal(0, PlayerPrefs.GetInt("loadLevel", -1));
		Assert.Equal(Scenes.Game, Engine.scene);
	}

	[Fact]
	public void LevelWithoutLoadProgressShowsNoIndicator() {
		Picker();
		Menu().levels[0].showLoadProgress = false;
		Play.Click("play");
		Assert.False(Play.Did("Activity indicator started"));
		Assert.Equal(Scenes.Game, Engine.scene);
	}

	// saved -1: nothing saved
	[Theory]
	[InlineData(-1, 0, 0)]
	[InlineData(3, 5, 5)]
	[InlineData(6, 5, 6)]
	[InlineData(-4, 0, 0)]
	[InlineData(40, 0, 10)]
	public void UnlockedLevelsAtStart(int saved, int defaultUnlocked, int expected) {
		// Awake is sent again after the prefs are set, so the menu reads them again; with
		// showLatestLavel set, the picker opens at the highest unlocked level, which is the larger
		// of the saved and default values, limited to 0 through 10. For example, saved 6 and
		// default 5 gives 6, shown as "level 7", while saved 40 gives 10.
		Play.Load("Menu");
		if(saved != -1)
			PlayerPrefs.SetInt("unlockedLevels", saved);
		LevelMenu menu = Menu();
		menu.defaultUnlockedLavels = defaultUnlocked;
		menu.showLatestLavel = true;
		Engine.Send(menu, "Awake");
		Play.Click("play");
		Assert.True(Play.Shows("level " + (expected + 1)) && Play.Shows("play"));
		// A negative saved value is written back as 0.
		if(saved < -1)
			Assert.Equal(0, PlayerPrefs.GetInt("unlockedLevels", -9));
	}

	[Fact]
	public void SettingsToggleMusicAndClose() {
		Picker();
		AudioSource click = Play.Get<AudioSource>();
		Play.Click("SETTING");
		// Turning music off pauses the AudioListener and saves "False"; closing with the cross
		// plays no click sound, while turning music back on plays it again.
		Play.Click("music on");
		Assert.True(AudioListener.pause);
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		click.Stop();
		Play.Click("✕");
		Assert.False(click.isPlaying);
		Assert.False(Play.Shows("music off"));
		Play.Click("SETTING");
		Play.Click("music off");
		Assert.False(AudioListener.pause);
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.True(click.isPlaying);
	}

	[Fact]
	public void QuitDialogOpensClosesAndQuits() {
		Play.Load("Menu");
		// Escape opens and closes the quit dialog; EXIT in the picker opens it too.
		Play.Key(KeyCode.Escape);
		Assert.True(Play.Shows("Yes"));
		Play.Key(KeyCode.Escape);
		Assert.False(Play.Shows("Yes"));
		Play.Click("play");
		Play.Click("EXIT");
		Play.Click("No");
		Assert.False(Play.Shows("Yes"));
		Play.Click("EXIT");
		Play.Click("Yes");
		Assert.True(Play.Did("Activity indicator started") && Play.Did("Quit"));
	}

	[Fact]
	public void ExitInterstitialIsScheduledOncePerOpening() {
		Play.Load("Menu");
		// Each opening of the quit dialog shows one AdMob interstitial within 3 s and adds one to
		// its counter: 2 after the first opening, 3 after closing and opening again.
		Play.Key(KeyCode.Escape);
		Engine.Run(3);
		Assert.Equal(2, PlayerPrefs.GetInt("menuIntertitialOnEndShown", 0));
		Assert.Equal(1, Play.Count("AdMob interstitial shown"));
		Play.Key(KeyCode.Escape);
		Play.Key(KeyCode.Escape);
		Engine.Run(3);
		Assert.Equal(3, PlayerPrefs.GetInt("menuIntertitialOnEndShown", 0));
	}

	[Fact]
	public void ShareStartsASendIntent() {
		Play.Load("Menu");
		Play.Key(KeyCode.Escape);
		Play.Click("SHARE APP");
		Assert.Equal("Android com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent {setAction(android.content.Intent.ACTION_SEND), setType(text/plain), "
			+ "putExtra(android.content.Intent.EXTRA_SUBJECT, " + Global.shareSubj + "), putExtra(android.content.Intent.EXTRA_TEXT, " + Global.shareText() + ")})", Engine.actions.Last());
	}

	[Fact]
	public void RateOpensTheStarChoice() {
		Play.Load("Menu");
		Play.Key(KeyCode.Escape);
		Play.Click("RATE APP");
		Assert.True(Play.Did("Facebook event fb_mobile_level_achieved ClickRateUs"));
		Assert.False(Play.Shows("Yes"));
		// "1 to 3 Stars" thanks the player and returns to the quit dialog after 2 s without
		// opening a link; "4 to 5 Stars" opens the store link, and that is the only link opened.
		Play.Click("1 to 3 Stars");
		Assert.True(Play.Shows("Thanks! for feedback."));
		Engine.Run(2);
		Assert.True(Play.Shows("Yes"));
		Play.Click("RATE APP");
		Play.Click("4 to 5 Stars");
		Assert.True(Play.Did("Facebook event fb_mobile_level_achieved 1_3ClickRateUs") && Play.Did("Facebook event fb_mobile_level_achieved 4_5ClickRateUs"));
		Assert.Equal(new[] { "Open URL " + Global.MarkeetLink }, Engine.actions.Where(a => a.StartsWith("Open URL")));
	}

	[Fact]
	public void MoreAppsOpensTheLink() {
		Picker();
		Play.Click("MOREAPPS");
		Assert.True(Play.Did("Open URL " + Global.MoreappsLink));
	}

	[Fact]
	public void SignInLeaderboardAndAchievements() {
		Picker();
		// Signing in shows "PROCESSING..." and, one second later, submits the stored score of 70.
		PlayerPrefs.SetInt("scores", 70);
		Play.Click("SIGN IN");
		Assert.True(Play.Shows("PROCESSING..."));
		Engine.Run(1);
		Assert.True(Play.Shows("SIGN OUT"));
		Assert.True(Play.Did("Games services submit score 70 to YOUR_LEADERBOARD_ID"));
		Play.Click("LEADER BOARD");
		Play.Click("ACHIVEMENT");
		Assert.True(Play.Did("Games services show leaderboard YOUR_LEADERBOARD_ID") && Play.Did("Games services show achievements"));
		Play.Click("SIGN OUT");
		Assert.True(Play.Shows("SIGN IN"));
	}

	[Fact]
	public void NoGamesServicesOnSamsung() {
		Global.currentMarkeet = Global.MARKEET.SAMSUNG;
		// currentMarkeet is static, so finally restores GOOGLE for the tests that run after this
		// one.
		try {
			Picker();
			Assert.True(Play.Shows("SETTING"));
			Assert.False(Play.Shows("SIGN IN") || Play.Shows("LEADER BOARD") || Play.Shows("ACHIVEMENT"));
		} finally {
			Global.currentMarkeet = Global.MARKEET.GOOGLE;
		}
	}

	static void Loaded(bool adMob, bool startApp, bool leadBolt) {
		Play.Get<GoogleMobileAdsScript>().interstitial.loaded = adMob;
		Play.Get<StartAppAds>().ad.loaded = startApp;
		LeadBoltAds.ad.loaded = leadBolt;
	}

	/// <summary>
	/// The network's name is the first word of the "... interstitial shown" action, or null when
	/// none was shown; SingleOrDefault throws if more than one was shown.
	/// </summary>
	static string Shown() { return Engine.actions.Where(a => a.EndsWith("interstitial shown")).Select(a => a.Split(' ')[0]).SingleOrDefault(); }

	// count: "menuIntertitialShown", prefer: "menuIntertitialOnStartShown"
	[Theory]
	[InlineData(1, 2, true, true, true, null, 2, 2)]
	[InlineData(2, 2, true, true, true, "AdMob", 3, 3)]
	[InlineData(2, 1, true, true, true, "StartApp", 3, 2)]
	[InlineData(2, 2, false, true, true, "StartApp", 3, 2)]
	[InlineData(2, 1, true, false, true, "AdMob", 3, 1)]
	[InlineData(2, 2, false, false, true, "LeadBolt", 3, 2)]
	[InlineData(2, 2, false, false, false, null, 2, 2)]
	public void StartInterstitialEveryOtherTimeWithFallbacks(int count, int prefer, bool adMob, bool startApp, bool leadBolt, string shown, int countAfter, int preferAfter) {
		// An odd count shows nothing but still adds one. An even count shows the first loaded
		// network and adds one only when something was shown: AdMob first when prefer is even and
		// StartApp first when it is odd, with LeadBolt last. prefer goes up only when the
		// preferred network is the one shown. For example, 2, 1 with StartApp missing shows AdMob
		// and leaves prefer at 1.
		Play.Load("Menu");
		PlayerPrefs.SetInt("menuIntertitialShown", count);
		PlayerPrefs.SetInt("menuIntertitialOnStartShown", prefer);
		Loaded(adMob, startApp, leadBolt);
		Engine.Send(Menu(), "ShowIntertitialOnStart");
		Assert.Equal(shown, Shown());
		Assert.Equal(countAfter, PlayerPrefs.GetInt("menuIntertitialShown", 0));
		Assert.Equal(preferAfter, PlayerPrefs.GetInt("menuIntertitialOnStartShown", 0));
		// isAdLoaded still reports the flag set by Loaded after the call.
		Assert.Equal(startApp, Play.Get<StartAppAds>().isAdLoaded());
	}

	[Theory]
	[InlineData(1, true, true, true, "AdMob", 2)]
	[InlineData(2, true, true, true, "StartApp", 3)]
	[InlineData(1, false, true, true, "StartApp", 2)]
	[InlineData(2, false, false, true, "LeadBolt", 3)]
	[InlineData(1, false, false, false, null, 1)]
	public void ExitInterstitialParityPicksTheFirstNetwork(int count, bool adMob, bool startApp, bool leadBolt, string shown, int countAfter) {
		// An odd count tries AdMob first and an even count tries StartApp first, falling back to
		// the others; the count goes up only when an ad was shown.
		Play.Load("Menu");
		PlayerPrefs.SetInt("menuIntertitialOnEndShown", count);
		Loaded(adMob, startApp, leadBolt);
		Engine.Send(Menu(), "ShowIntertitialOnEnd");
		Assert.Equal(shown, Shown());
		Assert.Equal(countAfter, PlayerPrefs.GetInt("menuIntertitialOnEndShown", 0));
	}

	[Fact]
	public void FacebookInitialisedThenActivated() {
		Play.Load("Menu");
		Assert.True(Play.Did("Facebook init") && Play.Did("Facebook activate app"));
		// The log is cleared, so the checks after the reload see only what the second load of
		// "Menu" recorded: activation again, but no second init.
		Engine.actions.Clear();
		Engine.LoadScene("Menu");
		Assert.False(Play.Did("Facebook init"));
		Assert.True(Play.Did("Facebook activate app"));
	}
}
