using UnityEngine;

/// <summary>
/// The game scene's own menu: PLAY starts play, then PAUSE and RESUME set and clear the pause.
/// </summary>
public class menu : MonoBehaviour {

	public static bool isPlay = false;

	void Awake() {
		isPlay = false;
	}

	void OnGUI() {
		Rect center = new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.15f);
		if(!isPlay) {
			if(GUI.Button(center, "PLAY"))
				isPlay = true;
		} else if(PlayerRotation.isPause) {
			if(GUI.Button(center, "RESUME"))
				PlayerRotation.isPause = false;
		} else if(GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.02f, Screen.width * 0.13f, Screen.height * 0.1f), "PAUSE")) {
			PlayerRotation.isPause = true;
		}
	}
}
