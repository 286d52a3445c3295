using UnityEngine;

/// <summary>
/// Settings and flags shared by the menu and the game scene: the market the build is for, its
/// links, and the leaderboard update.
/// </summary>
public class Global {

	public enum MARKEET { GOOGLE, SAMSUNG }
	public static MARKEET currentMarkeet = MARKEET.GOOGLE;

	public const string packageName = "YOUR_PACKAGE_NAME";
	public const string leaderboardId = "YOUR_LEADERBOARD_ID";

	//store page of this app on the current market
	public static string MarkeetLink {
		get {
			if(currentMarkeet == MARKEET.SAMSUNG)
				return "samsungapps://ProductDetail/" + packageName;
			return "market://details?id=" + packageName;
		}
	}
	public static string MoreappsLink = "market://search?q=pub:YOUR_PUBLISHER_NAME";
	public static string shareSubj = "Try this tank game!";

	public static bool stopGenBombs = false;
	public static bool isPaused = false;

	public static string shareText() {
		return "Defend your position against waves of enemies: " + MarkeetLink;
	}

	// Submits the stored score to the leaderboard that the menu shows, when signed in.
	public static void UPDATE_LEADERBOARD(AndroidPlugin androidPlugin) {
		if(androidPlugin.isSignedIn())
			androidPlugin.submitScore(leaderboardId, PlayerPrefs.GetInt(PlayerRotation.scoresKey, 0));
	}
}
