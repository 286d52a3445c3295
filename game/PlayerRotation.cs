using UnityEngine;

/// <summary>
/// The player's turret on "Main Camera": the game's pause flag, the stored score, the ammunition
/// and the point that the enemies' sparks aim at.
/// </summary>
public class PlayerRotation : MonoBehaviour {

	public const string scoresKey = "scores";
	public static bool isPause = false;

	public Transform enemyFirePos;
	public int maxAmonation = 30;
	public int amonation;

	//the score is stored as soon as it is set
	public int scores {
		get { return PlayerPrefs.GetInt(scoresKey, 0); }
		set {
			PlayerPrefs.SetInt(scoresKey, value);
			PlayerPrefs.Save();
		}
	}

	void Awake() {
		isPause = false;
		reloadAmonation();
	}

	public void reloadAmonation() {
		amonation = maxAmonation;
	}
}
