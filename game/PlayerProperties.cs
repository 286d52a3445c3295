using UnityEngine;

/// <summary>
/// The player's health, taken by the enemies' fire and restored at each checkpoint.
/// </summary>
public class PlayerProperties : MonoBehaviour {

	public float maxHealth = 100;
	public float playerHealth = 100;

	public void resetPlayerProperties() {
		playerHealth = maxHealth;
	}
}
