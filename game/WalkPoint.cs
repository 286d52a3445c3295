using UnityEngine;

/// <summary>
/// The routes of one checkpoint: each starts at genPoint and walks through transforms.
/// </summary>
[System.Serializable]
public class WalkPoint {

	public WalkRoute[] walkPoints;

	[System.Serializable]
	public class WalkRoute {
		public Transform genPoint;
		public Transform[] transforms;
	}
}
