// Stand-in for the games-services plugin (sign-in, leaderboard, achievements), which can't be had
// here. Sign-in completes a second after it is asked for; the signed-in state is the device's,
// so it outlives the scene. Each request is printed and kept (UnityEngine.Engine.actions).
using UnityEngine;

public interface ILeaderboardListener {
	void loginSuccessfully();
	void loginCanceled();
	void noNetwork();
	void onConnected(string displayName, bool hasHiResImage, string hiResImageUrl, bool hasIconImage, string iconImageUrl);
}

public class AndroidPlugin : MonoBehaviour {
	public static bool signedIn;
	ILeaderboardListener listener;
	float signInDone = -1;

	public void setLeaderboardListener(ILeaderboardListener leaderboardListener) { listener = leaderboardListener; }
	public bool isLoginInProcess() { return signInDone >= 0; }
	public bool isSignedIn() { return signedIn; }

	public void signIn() {
		Engine.Action("Games services sign in");
		if(signInDone < 0) signInDone = Time.time + 1;
	}

	void Update() {
		if(signInDone < 0 || Time.time < signInDone) return;
		signInDone = -1;
		signedIn = true;
		Engine.Action("Games services signed in");
		if(listener != null) {
			listener.loginSuccessfully();
			listener.onConnected("Player", false, "", false, "");
		}
	}

	public void signOut() {
		signedIn = false;
		Engine.Action("Games services sign out");
	}

	public void showLeaderboard(string id) { Engine.Action("Games services show leaderboard " + id); }
	public void showAchievements() { Engine.Action("Games services show achievements"); }
	public void submitScore(string id, int score) { Engine.Action("Games services submit score " + score + " to " + id); }
}
