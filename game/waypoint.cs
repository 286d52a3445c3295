using UnityEngine;

/// <summary>
/// Hands a cleared checkpoint on: CharacterEnemyAI opens the next one once isNextPointActive is set.
/// </summary>
public class waypoint : MonoBehaviour {

	public static bool isNextPointActive = false;

	void Awake() {
		isNextPointActive = false;
	}

	void Update() {
		if(CharacterEnemyAI.isCheckPointsClear) {
			CharacterEnemyAI.isCheckPointsClear = false;
			isNextPointActive = true;
		}
	}
}
