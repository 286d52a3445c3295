using UnityEngine;

/// <summary>
/// Spawns enemies around each point, in one of three ways: once at Start, once when the player
/// enters this trigger, or repeatedly on a random timer.
/// </summary>
public class ObjectGenerator : MonoBehaviour {
	
	public string playerTag = "Player";
	public string enemyTag = "Enemy";
		
	public bool genOnTrigger; 
	public bool isLastGeneratingPoint;
	
	[Tooltip("if 'isLastGeneratingPoint = true'")]
	public AudioClip[] soundOnGameEnd;
	private bool isTriggerDone, isGameEndDone;
	public GenPoints[] genratePoints = new GenPoints[0];
	public bool checkTerrainHeight = true;

	public bool genUnlimitedObjects;	
	[Tooltip("if 'genUnlimitedObjects = true'")]
	public float minimumGenTime = 5.0f;
	[Tooltip("if 'genUnlimitedObjects = true'")]
	public float maximumGenTime = 10.0f;
	private float genTime = 10.0f;
		
	private TerrainHandler objTerrainHandler;
	private int totalGenerated = 0;
	
	public AudioSource audio;
	public AudioClip audioSound;
	
	private GenPoints objGenPoint;
	
	[System.Serializable]
	public class WalkRoot {
		public Transform[] walkPoints = null;
	}
	
	[System.Serializable]
	public class GenPoints {		
		public Transform genPoint = null;
		public GameObject[] objsToGen = null;
		public WalkRoot[] walkPoints = null;
		public int totalObjsToGenMin = 5, totalObjsToGenMax = 10; //the spawn that will spawn minimum objects.
		public float genRadiusMin = 5.0f, genRadiusMax = 10.0f;
	}
	
	// Use this for initialization
	void Start () {
		objTerrainHandler = new TerrainHandler(1.5f);
		
		// With neither flag set, spawning happens once. Otherwise the first timed spawn is
		// scheduled between the min and max delay.
		if(!genUnlimitedObjects && !genOnTrigger){
			GenerateObjects();	
		}else{
			genTime = Time.time + Random.Range(minimumGenTime, maximumGenTime);
		}
	}	
	
	void OnTriggerEnter(Collider other) {
        // If the player has entered the trigger, sound the alarm.
        if(genOnTrigger && !isTriggerDone && other.gameObject.tag == playerTag){
			isTriggerDone = true;
			GenerateObjects();
			if(audio != null){
				audio.clip = audioSound;
				audio.Play();
			}
		}
    }
	
	// Update is called once per frame
	void Update () {		
		// Only the last trigger point checks for the end. When no enemies are left, the end sound
		// plays once, and the timed spawning below is skipped.
		if(isLastGeneratingPoint && isTriggerDone){
			GameObject[] objs = GameObject.FindGameObjectsWithTag(enemyTag);
			if(objs.Length == 0){
				if(soundOnGameEnd.Length > 0 && !isGameEndDone){
					audio.Stop();
					audio.PlayOneShot(soundOnGameEnd[Random.Range(0, soundOnGameEnd.Length)]);
				}
				isGameEndDone = true;
				return;
			}
		}
		
		// Timed spawning only runs when the trigger is off, so genOnTrigger overrides
		// genUnlimitedObjects.
		if(genUnlimitedObjects && !genOnTrigger){			
			if(genTime <= Time.time){
				genTime = Time.time + Random.Range(minimumGenTime, maximumGenTime);
				GenerateObjects();
			}
		}
	}
	
	void GenerateObjects(){
		// A skipped call while paused is not retried. Under the timer the next interval still
		// follows.
		if(PlayerRotation.isPause || Global.stopGenBombs)
			return;
		
		int i = 0;
		int totalToGen = 0;
		
		for(i = 0; i < genratePoints.Length; i++) {  
			
			objGenPoint = genratePoints[i];
			
			// The int overload of Random.Range excludes the max. With 5 and 10 the count is 5 to
			// 9. If min equals max, the count is exactly that value.
			totalToGen = Random.Range(objGenPoint.totalObjsToGenMin, objGenPoint.totalObjsToGenMax);
			totalGenerated += totalToGen;
			
			for(int j = 0 ; j < totalToGen; j++){
				
				float genRadius = Random.Range(objGenPoint.genRadiusMin, objGenPoint.genRadiusMax);
				
				Vector3 genPosition;
				
				if(checkTerrainHeight){
					// Offsets are picked in a square of side 2 * genRadius, not a circle, so
					// corners can reach about 1.41 times the radius. The radius min only bounds
					// the square's size, not a minimum distance.
					genPosition = objTerrainHandler.TerrainFloor(objGenPoint.genPoint.position + new Vector3(Random.Range(-genRadius,genRadius),0,Random.Range(-genRadius,genRadius)));
				}else{
					genPosition = objGenPoint.genPoint.position + new Vector3(Random.Range(-genRadius,genRadius),0,Random.Range(-genRadius, genRadius));
				}
				
				Transform[] walkpoints = null;
				if(objGenPoint.walkPoints != null && objGenPoint.walkPoints.Length > 0){
					walkpoints = objGenPoint.walkPoints[Random.Range(0,objGenPoint.walkPoints.Length)].walkPoints;
				}
				
				// Each point needs a non-empty objsToGen array, otherwise the index range is
				// empty.
				GenObj(genPosition, objGenPoint.objsToGen[Random.Range(0, objGenPoint.objsToGen.Length)], walkpoints);
				
			}
			
		}
	}
	
	void GenObj(Vector3 genPosition, GameObject objToGenerate, Transform[] walkPoints, int tries = 0){		
		// Near a tree, it retries recursively with a nudge of up to 1 unit on each axis, snapped
		// to the terrain. After 100 tries it places the object where it is, so a spot wholly
		// surrounded by trees can't recurse without end.
		if(tries < 100 && objTerrainHandler.IsNearToTree(genPosition)){//if near a tree then try new position.
			GenObj(objTerrainHandler.TerrainFloor(genPosition + new Vector3(Random.Range(-1f,1f),0,Random.Range(-1f,1f))), objToGenerate, walkPoints, tries + 1);
		}else{
			GameObject gObj = Instantiate(objToGenerate, 
			                              genPosition,
			                              Quaternion.Euler(0f,Random.Range(0f,360f),0f)) as GameObject;
			if(walkPoints != null)
				gObj.GetComponent<PatrolBehavior>().walkPoints = walkPoints;
		}
	}
	
	/**
	 * Gizmos
	 */
	void OnDrawGizmosSelected(){
		GenPoints objGenPoint;
		
		int i = 0;
		
		for(i = 0; i < genratePoints.Length; i++) {  
			objGenPoint = genratePoints[i];
			
			Gizmos.color = Color.blue;
			// Blue marks the radius min and red the radius max, the range that scales the spawn
			// square.
			Gizmos.DrawWireSphere(objGenPoint.genPoint.position, objGenPoint.genRadiusMin);
			
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(objGenPoint.genPoint.position, objGenPoint.genRadiusMax);
			
		}
	}
}
