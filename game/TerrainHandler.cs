using UnityEngine;

/// <summary>
/// Places spawn positions on the active terrain and keeps them off its trees.
/// </summary>
public class TerrainHandler {

	private float treeDistance;

	public TerrainHandler(float treeDistance) {
		this.treeDistance = treeDistance;
	}

	// The position on the terrain's surface; unchanged where there is no terrain.
	public Vector3 TerrainFloor(Vector3 position) {
		Terrain terrain = Terrain.activeTerrain;
		if(terrain != null)
			position.y = terrain.SampleHeight(position) + terrain.transform.position.y;
		return position;
	}

	// Whether a tree stands nearer than treeDistance, measured across the ground.
	public bool IsNearToTree(Vector3 position) {
		Terrain terrain = Terrain.activeTerrain;
		if(terrain == null)
			return false;
		TerrainData data = terrain.terrainData;
		foreach(TreeInstance tree in data.treeInstances) {
			Vector3 treePosition = new Vector3(tree.position.x * data.size.x, 0, tree.position.z * data.size.z) + terrain.transform.position;
			treePosition.y = position.y;
			if(Vector3.Distance(treePosition, position) < treeDistance)
				return true;
		}
		return false;
	}
}
