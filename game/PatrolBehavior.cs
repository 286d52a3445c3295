using UnityEngine;

/// <summary>
/// Walks its object through walkPoints in order at speed, then removes itself, which lets
/// CharacterEnemyAI's enemy fire.
/// </summary>
public class PatrolBehavior : MonoBehaviour {

	public Transform[] walkPoints;
	public float speed = 5.0f;
	private int nextPoint = 0;

	void Update() {
		if(walkPoints == null || nextPoint >= walkPoints.Length) {
			Destroy(this);
			return;
		}
		Vector3 toPoint = walkPoints[nextPoint].position - transform.position;
		float step = speed * Time.deltaTime;
		if(toPoint.magnitude <= step) {
			transform.position = walkPoints[nextPoint].position;
			nextPoint++;
		} else {
			transform.position += toPoint.normalized * step;
		}
	}
}
