using System;
using UnityEngine;

[Serializable]
public class CharacterEnemyAI : MonoBehaviour
{
	int nextEnemyActive = 1;
	/// <summary>
	/// enemyWaypoints holds this many slots, and every loop over enemies is bounded by it.
	/// </summary>
	int NUMBER_OF_CHARACTER_ENEMY = 8;//NUMBER OF ENEMY IN PREFABS (LIKE WHEEL DOT) 'STANDART ENEMY'
    [NonSerialized]
    static int NUMBER_OF_CHECKPOINTS = 11;
   
	/// <summary>
	/// One flag per checkpoint; index k is true once checkpoint k has been opened, and Update opens
	/// the first false one in order.
	/// </summary>
	bool[] isEnemyActive = new bool[NUMBER_OF_CHECKPOINTS];
	[NonSerialized]
    public static bool isCheckPointsClear = false;

	public AndroidPlugin androidPlugin;
	public PlayerRotation SPlayerRotation;
	public GameObject enemyPrefab = null ; //ENEMY PREFAB STANDART (LIKE WHEEL DOT) ENEMY
	public WalkPoint[] walkPoints;

	public GameObject[] miniTankArray;
	public GameObject[] miniTankPrefab;
	

	public GameObject[] firstWaypointEnemyArray;
	public GameObject[] secondWaypointEnemyArray;
	public GameObject[] thirdWaypointEnemyArray;
	public GameObject[] forthWaypointEnemyArray;
	public GameObject[] fifthWaypointEnemyArray;
	public GameObject[] sixthWaypointEnemyArray;
	public GameObject[] seventhWaypointEnemyArray;
	public GameObject[] eighthWaypointEnemyArray;
	public GameObject[] ninthWaypointEnemyArray;
	public GameObject[] tenthWaypointEnemyArray;
	public GameObject[] eleventhWaypointEnemyArray;
	
	public GameObject playerHitSound;
	GameObject[] enemyWaypoints;//GROUP OF  ENEMY THAT ACTIVE TO SHOOT PLAYER(TANK)  
	//variables for spark
	public GameObject SparkPrefab;
	public GameObject genSuccess1;
	public GameObject genSuccess9;

	public AudioSource genSuccess9Audio;
	public PlayerProperties playerObject;

	private bool isPlaySound = false;

    //health ratio for decresing player health by enemy attack, depend on level
	float[] healthRatio = {0.3f ,0.38f ,0.47f,0.47f,0.5f,0.53f,0.54f,0.55f,0.6f,0.62f,0.7f};

	int animationPlayTimeCount;
	int animationStopTime = 4;
	bool isAnimationStop = false;

	int loadLevel = 0;
    public RaycastHit hit;

	/// <summary>
	/// The array is created in the constructor, so it is never null even before Start runs.
	/// </summary>
	public CharacterEnemyAI ()
	{
		enemyWaypoints = new GameObject[NUMBER_OF_CHARACTER_ENEMY];
	}
	
	public virtual void  Start ()
	{
		isPlaySound = PlayerPrefs.GetString("MusicOn", "True") == "True"; // are we set muisc

		if(GameObject.Find("Sparks(Clone)"))//delete last spark in used
		{
			Destroy (GameObject.Find("Sparks(Clone)"));	
		}
		
		// loadLevel is the last checkpoint opened. Example: a saved 3 gives lastLevel 2, so flags
		// 0..2 are true and checkpoint 3 opens next.
		loadLevel = PlayerPrefs.GetInt ("loadLevel", 0);
		int lastLevel = loadLevel;
		if ( lastLevel > 0){//if we load game we calculate number of check points activated befor on the base of last active chekPoints
			lastLevel = lastLevel - 1;
			// On a resumed game this is set to true up front, and Update relies on it through
			// waypoint.isNextPointActive to open the next checkpoint.
			isCheckPointsClear = true;
			isEnemyActive[0] = true;
		}
		else{//there is no last checkpoint active we set first enemy group active
			isEnemyActive[0] = false;
		}
		
		// Index 0 is set above and skipped here, so its value depends only on whether a save
		// exists.
		for (int i = 0; i < NUMBER_OF_CHECKPOINTS; i++)//if we load game, all checkpoints open before last one we set like open one other set like closed
		{
			if (i != 0 && i <= lastLevel){
				isEnemyActive[i] = true;
			}else{
				if (i != 0){
					isEnemyActive[i] = false;
				}
			}
		}
		
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		Global.isPaused = PlayerRotation.isPause;
		
		if (menu.isPlay == true && PlayerRotation.isPause == false) {
			
			// The first group opens only after two seconds of game time, and only when no save was
			// loaded.
			if ((isEnemyActive [0] == false) && Time.time > 2) {
				OnFirstPointsEnemyActive ();
				SPlayerRotation.scores = 20;
			}
			
			// Each pass opens at most one checkpoint, the lowest one not yet active; each opener
			// clears isNextPointActive, so the next opens only after it is set again.
			if ((waypoint.isNextPointActive == true)) {
				
				if ((isEnemyActive [1] == false)) {
					
					SPlayerRotation.scores = 30;
					OnSecondPointsEnemyActive ();
					
                    //save all places cleared(these places in quest)
                    PlayerPrefs.SetString("Main_Gate_Cleared", "True");
					PlayerPrefs.Save();
                    Global.UPDATE_LEADERBOARD(androidPlugin);
					
				} else if ((isEnemyActive [2] == false)) {
					
					SPlayerRotation.scores = 40;
					OnMiniTankActiveIndex (0);
					OnThirdPointsEnemyActive ();
					
                    //save all places cleared(these places in quest)
                    PlayerPrefs.SetString ("Main_Compound_Cleared", "True");
					PlayerPrefs.Save();
                    Global.UPDATE_LEADERBOARD(androidPlugin);
				}else if ((isEnemyActive [3] == false)) {
					
					SPlayerRotation.scores = 50;
					OnMiniTankActiveIndex (1);
					OnForthPointsEnemyActive ();
					Global.UPDATE_LEADERBOARD(androidPlugin);
					
				} else if ((isEnemyActive [4] == false)) {
					
					SPlayerRotation.scores = 60;
					OnMiniTankActiveIndex (2);
					OnFifthPointsEnemyActive ();
					Global.UPDATE_LEADERBOARD(androidPlugin);
				} else if ((isEnemyActive [5] == false)) {
					
					SPlayerRotation.scores = 70;
					OnMiniTankActiveIndex (3);
					OnSixthPointsEnemyActive ();
					Global.UPDATE_LEADERBOARD(androidPlugin);
				} else if ((isEnemyActive [6] == false)) {
					
					SPlayerRotation.scores = 80;
					OnMiniTankActiveIndex (4);
					OnSeventhPointsEnemyActive ();
					Global.UPDATE_LEADERBOARD(androidPlugin);
				} else if ((isEnemyActive [7] == false)) {
					
					SPlayerRotation.scores = 90;
					OnMiniTankActiveIndex (5);
					OnEighthPointsEnemyActive ();
					
                    //save all places cleared(these places in quest)
					PlayerPrefs.SetString("Side_Tower_Disabled", "True");
					PlayerPrefs.Save();
                    Global.UPDATE_LEADERBOARD(androidPlugin);
					
				} else if ((isEnemyActive [8] == false)) {
					
					SPlayerRotation.scores = 100;
					OnMiniTankActiveIndex (7);
					OnNinthPointsEnemyActive ();
					Global.UPDATE_LEADERBOARD(androidPlugin);
				} else if ((isEnemyActive [9] == false)) {
					
					SPlayerRotation.scores = 120;
					OnMiniTankActiveIndex(8);
					OnTenthPointsEnemyActive ();
					
					//save all places cleared(these places in quest)
					PlayerPrefs.SetString("Surrounding_Area_Secured", "True");
					PlayerPrefs.Save();
                    Global.UPDATE_LEADERBOARD(androidPlugin);
				} else if ((isEnemyActive [10] == false)) {//if GAME OVER
					
					SPlayerRotation.scores = 200;
					
					//save all places cleared(these places in quest)
					PlayerPrefs.SetString("Undefeatable_Courage", "True");
					PlayerPrefs.Save();
                    Global.UPDATE_LEADERBOARD(androidPlugin);
					Application.LoadLevel ("Final Scene");
				}	
			}
			
			OnFireEnemy ();
		}
		
        // Effects are hidden once when pause begins; isWasPause stops this repeating every paused
        // frame and is cleared as soon as play resumes.
        if (PlayerRotation.isPause == true && isWasPause == false)
        {
            isWasPause = true;
            for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++)
			{	if (enemyWaypoints[i] != null)
				{
					// Every enemy prefab must have "Sparks" and "Flame" children, and "EnemyAudio"
					// when sound is on, or Find returns null and this throws.
					Transform gameObjectSparks = enemyWaypoints[i].transform.Find("Sparks");
					Transform flame = enemyWaypoints[i].transform.Find("Flame");
					gameObjectSparks.gameObject.SetActive(false);
					flame.gameObject.SetActive(false);
                    if (isPlaySound)
                    {
                        Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
                        enemyAudio.gameObject.SetActive(false);
                    }
				}
			} 
        }
        else if (PlayerRotation.isPause == false)
        {
            isWasPause = false;
        }
	}

    bool isWasPause = false;

    Vector3 targetDir ;

	
	/// <summary>
	/// Invoked repeatedly. Each call wakes the first nextEnemyActive slots, so one more enemy
	/// starts patrolling per call until all 8 are active.
	/// </summary>
	public virtual void  EnemyActive ()
	{
		//activating every enemy from set of enemy by one during intervals specify in other function
		if (PlayerRotation.isPause == false) {
			// At 8 the repeat is cancelled, but this call still runs; ResetAll sets the counter
			// back to 1 for the next checkpoint.
			if (nextEnemyActive >= NUMBER_OF_CHARACTER_ENEMY)
				CancelInvoke ("EnemyActive");
			
			for (int i = 0; i < nextEnemyActive; i++) {
				
				if (enemyWaypoints[i] == null) {
					continue;
				}
				
				if (enemyWaypoints[i].gameObject.activeSelf) {
					continue;
				}
				
				enemyWaypoints[i].SetActive (true);
                // With music off, the audio child is disabled when the enemy is woken so it never
                // plays.
                if (!isPlaySound)
                {
                    Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
                    enemyAudio.gameObject.SetActive(false);
                }
				enemyWaypoints [i].GetComponent<PatrolBehavior>().enabled = true;

			}
			
			nextEnemyActive += 1;
		}
	}
	
	public virtual void  OnFireEnemy ()
	{
		//loop to finding check size of GameObject enemyWaypoints
		if (PlayerRotation.isPause == false) {

			for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++) {
				
				if(enemyWaypoints[i] == null) {
					continue;
				}
				
				if(!enemyWaypoints[i].activeSelf) {
					continue;
				}
				
				// Only enemies whose PatrolBehavior has been removed fire; patrolling enemies are
				// skipped.
				if(enemyWaypoints[i].GetComponent<PatrolBehavior>() != null) {
					continue;
				}

	
                targetDir = Camera.main.transform.position - enemyWaypoints[i].transform.position;

                // The ray starts one unit above the enemy's pivot and points at the main camera;
                // it damages only if the first collider hit is tagged "Player".
                if (Physics.Raycast(enemyWaypoints[i].transform.position + v3FireEnemy, targetDir, out hit))
                {
                    if (hit.collider.tag == "Player")
                    {

                        if (isPlaySound)
                        {
                            // The flag keeps a new hit sound from being scheduled while one is
                            // already playing.
                            if (!isPlayerHitSoundActive)
                                Invoke("activePlayerHitSound", UnityEngine.Random.Range(2, 3));
                        }

                        // Damage is taken each frame while the ray hits, so total damage grows
                        // with frame rate. Example: 0.3 per frame at 60 fps is 18 per second on
                        // checkpoint 0.
                        playerObject.playerHealth -= healthRatio[loadLevel];
                        if (playerObject.playerHealth <= 0)
                            hit.collider.gameObject.SetActive(false);
                    }
                }
			}
		}
	}
    bool isPlayerHitSoundActive = false;
    void activePlayerHitSound()
    {
        if (!PlayerRotation.isPause)
        {
            CancelInvoke("activePlayerHitSound");
            playerHitSound.SetActive(true);
            isPlayerHitSoundActive = true;
        }

        // Runs even when paused, so the sound flag and object are always reset after 5 to 6.5
        // seconds.
        Invoke("disablePlayerHitSound", UnityEngine.Random.Range(5.0f, 6.5f));
    }
    void disablePlayerHitSound()
    {
        playerHitSound.SetActive(false);
        isPlayerHitSoundActive = false;
    }
    Vector3 v3FireEnemy = new Vector3(0,1,0);

    Vector3 newDir;
	
	
	public virtual void  StartEffects ()
	{
		//loop to finding check size of GameObject enemyWaypoints
		CancelInvoke ("spark");
		if (PlayerRotation.isPause == false) {
			for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++) {
				
				if (enemyWaypoints[i] == null) {//if enemy is null, continue tu the next enemy
					continue;
				}
				
				if (enemyWaypoints[i].GetComponent<PatrolBehavior>() != null) {//if enemy still patrols, continue to the next enemy
					continue;
				}
				
				// Only every third enemy slot (0, 3, 6) plays the sitting fire animation.
				if (i % 3 == 0)
					enemyWaypoints [i].GetComponent<Animation> ().Play ("FireSitting"); 

			}
			
			// Each StartEffects call restarts the spark repeat, so only one spark timer runs at a
			// time.
			InvokeRepeating ("spark", 0.1f, 0.3f);
		}
	}
	
	public virtual void  spark ()
	{
		if (PlayerRotation.isPause == false) {
			for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++) {
				
				if (enemyWaypoints[i] == null) {
					continue;
				}
				
				if (!enemyWaypoints[i].activeSelf) {
					continue;
				}
				
				if (enemyWaypoints[i].GetComponent<PatrolBehavior>() != null) {
					continue;
				}

				enemyWaypoints[i].GetComponent<Animation>().Play("Fire");
				
				//geting spart system and flame
				Transform gameObjectSparks = enemyWaypoints [i].transform.Find ("Sparks");
				Transform flame = enemyWaypoints [i].gameObject.transform.Find ("Flame");
				newDir = (gameObjectSparks.gameObject.transform.position - SPlayerRotation.enemyFirePos.gameObject.transform.position).normalized;
				// A fresh spark is spawned at the flame for each firing enemy every 0.3 seconds
				// and destroyed after 0.7 seconds, so about three exist per enemy at once.
				GameObject sparksCL = Instantiate (SparkPrefab, flame.gameObject.transform.position, flame.gameObject.transform.rotation) as GameObject;
				
				if (isPlaySound) {
					Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
					enemyAudio.gameObject.SetActive (true);
				
				}
				
				flame.gameObject.SetActive (true);
				// newDir points from the player's fire position toward the enemy, so it is negated
				// to send the spark toward the player at speed 60.
				sparksCL.GetComponent<Rigidbody> ().velocity = (new Vector3 (-newDir.x, -newDir.y, -newDir.z)) * 60;
				Destroy (sparksCL, 0.7f);

			}
		}
	}
	
	public virtual void  StopEffects ()
	{
		if (PlayerRotation.isPause == false) {
			for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++) {
				
				if (enemyWaypoints[i] != null) {
					Transform gameObjectSparks = enemyWaypoints [i].transform.Find ("Sparks");
					//get spark system
					Transform flame = enemyWaypoints [i].transform.Find ("Flame");
					flame.gameObject.SetActive (false);//deactivate flame
					gameObjectSparks.gameObject.SetActive (false);//deactivate sparks
					Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
					
					enemyAudio.gameObject.SetActive (false);//deactivate audio effect
					
					CancelInvoke ("spark");
				}
			}
		}
	}
	
	/// <summary>
	/// Polled every second; a checkpoint counts as cleared only when all 8 enemy slots are
	/// destroyed and no object named "MiniTank" exists.
	/// </summary>
	public virtual void  AllEnemyDestroy ()
	{
		//cheak if enemy was active and destroy all of them (killed) canceling calling
		if ((enemyWaypoints[0] == null) && (enemyWaypoints[1] == null) && (enemyWaypoints[2] == null) && (enemyWaypoints[3] == null) 
		    && (enemyWaypoints[4] == null) && (enemyWaypoints[5] == null) && (enemyWaypoints[6] == null) && (enemyWaypoints[7] == null) && GameObject.Find("MiniTank") == null){
			// Checkpoints 1 and 9 stop bomb spawning and show a success object for 15 seconds
			// before clearing. AllEnemyDestroy keeps running, so Invoke is called again every
			// second until CheckPointCleared cancels it.
			if(loadLevel == 1){
				Global.stopGenBombs = true;
				genSuccess1.SetActive(true);
				Invoke ("CheckPointCleared", 15.0f);
			}else if(loadLevel == 9){
				Global.stopGenBombs = true;
				genSuccess9.SetActive(true);
				if(!genSuccess9Audio.isPlaying)
					genSuccess9Audio.Play();
				Invoke ("CheckPointCleared", 15.0f);
			}else{
				CheckPointCleared();
			}
			
		}
	}
	
	public virtual void  CheckPointCleared ()
	{
		CancelInvoke ("CheckPointCleared");
		isCheckPointsClear = true;
		
		// ResetAll also cancels the AllEnemyDestroy poll, which stops the delayed clear from being
		// rescheduled.
		this.ResetAll(); //canceling calling in other function
		       
	}
	
	
	//function generate 1st  group of enemyes in first checkpoint
	public virtual void  GenEnemyes (int levelNum)
	{
		loadLevel = levelNum; // the checkpoint now open, as its opener saves in "loadLevel"
		
		for (int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++) {
			// Each enemy picks a random walk route from this checkpoint's set, so several enemies
			// can share a route and spawn point.
			int randomRoute = UnityEngine.Random.Range(0, walkPoints[levelNum].walkPoints.Length);
			
			enemyWaypoints [i] = Instantiate (enemyPrefab, walkPoints[levelNum].walkPoints[randomRoute].genPoint.position, walkPoints[levelNum].walkPoints[randomRoute].genPoint.rotation) as GameObject;//creation enemy
			enemyWaypoints [i].GetComponent<PatrolBehavior>().walkPoints = walkPoints[levelNum].walkPoints[randomRoute].transforms;

		}
	}
	
	//functin for open this (first) checkpoint 
	public virtual void  OnFirstPointsEnemyActive ()
	{

		GenEnemyes (0);
		isEnemyActive [0] = true;
		//save state of opened checkpoint (current checkpoint)
		PlayerPrefs.SetInt("loadLevel", 0);
		// unlockedLevels only ever increases; replaying an earlier checkpoint never lowers it.
		if(PlayerPrefs.GetInt("unlockedLevels", 0) < 0)
			PlayerPrefs.SetInt("unlockedLevels", 0);
		PlayerPrefs.Save();
		// The repeat delays are tuned per checkpoint: enemies wake every 6 seconds, and effects
		// start and stop on staggered timers.
		InvokeRepeating ("EnemyActive", 1, 6);
		InvokeRepeating ("StartEffects", 0, 2);
		InvokeRepeating ("StopEffects", 2.3f, 2.5f);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);

        FB.Event4Js("fb_mobile_level_achieved", "1 Start");
	}
	
	public virtual void  resetWepons ()
	{
		playerObject.resetPlayerProperties();
		SPlayerRotation.reloadAmonation();
	}

	//functin for open this (second) checkpoint 
	public virtual void  OnSecondPointsEnemyActive ()
	{
		resetWepons ();
		GenEnemyes (1);
		isEnemyActive [1] = true;
		//save state of opened checkpoint (current checkpoint)
		PlayerPrefs.SetInt("loadLevel", 1);
		if(PlayerPrefs.GetInt("unlockedLevels", 0) < 1)
			PlayerPrefs.SetInt("unlockedLevels", 1);
		PlayerPrefs.Save();
		// This is cleared so Update does not open the following checkpoint until waypoint sets the
		// flag again.
		waypoint.isNextPointActive = false;
		InvokeRepeating ("EnemyActive", 4, 6);
		InvokeRepeating ("StartEffects", 1, 3);
		InvokeRepeating ("StopEffects", 2, 4);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);

        FB.Event4Js("fb_mobile_level_achieved", "2 Start");
	}
	
	//functin for open this (3rd) checkpoint 
	public virtual void  OnThirdPointsEnemyActive ()
	{
		resetWepons ();
		GenEnemyes (2);
		isEnemyActive [2] = true;
		//save state of opened checkpoint (current checkpoint)
		PlayerPrefs.SetInt("loadLevel", 2);
		if(PlayerPrefs.GetInt("unlockedLevels", 0) < 2)
			PlayerPrefs.SetInt("unlockedLevels", 2);
		PlayerPrefs.Save();
		waypoint.isNextPointActive = false;
		InvokeRepeating ("EnemyActive", 2, 6);
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);

        FB.Event4Js("fb_mobile_level_achieved", "3 Start");
	}
	
	//functin for open this (4) checkpoint 
	public virtual void  OnForthPointsEnemyActive ()
	{
		resetWepons ();
		GenEnemyes (3);
		isEnemyActive [3] = true;
		//save state of opened checkpoint (current checkpoint)
		PlayerPrefs.SetInt("loadLevel", 3);
		if(PlayerPrefs.GetInt("unlockedLevels", 0) < 3)
			PlayerPrefs.SetInt("unlockedLevels", 3);
		PlayerPrefs.Save();
		waypoint.isNextPointActive = false;
		InvokeRepeating ("EnemyActive", 4, 6);
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);

        FB.Event4Js("fb_mobile_level_achieved", "4 Start");
	}

	//functin for open this (5) checkpoint 
	public virtual void  OnFifthPointsEnemyActive ()
	{
		resetWepons ();
		GenEnemyes (4);
		isEnemyActive [4] = true;
		//save state of opened checkpoint (current checkpoint)
		PlayerPrefs.SetInt("loadLevel", 4);
		if(PlayerPrefs.GetInt("unlockedLevels", 0) < 4)
			PlayerPrefs.SetInt("unlockedLevels", 4);
		PlayerPrefs.Save();
		waypoint.isNextPointActive = false;
		InvokeRepeating ("EnemyActive", 3, 6);
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);

        FB.Event4Js("fb_mobile_level_achieved", "5 Start");
	}

	//functin for open this (6) checkpoint 
	public virtual void  OnSixthPointsEnemyActive ()
	{
		resetWepons ();
		GenEnemyes (5);
		isEnemyActive [5] = true;
		//save state of opened checkpoint (current checkpoint)
		PlayerPrefs.SetInt("loadLevel", 5);
		if(PlayerPrefs.GetInt("unlockedLevels", 0) < 5)
			PlayerPrefs.SetInt("unlockedLevels", 5);
		PlayerPrefs.Save();
		waypoint.isNextPointActive = false;
		InvokeRepeating ("EnemyActive", 4, 6);
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);

        FB.Event4Js("fb_mobile_level_achieved", "6 Start");

        

	}
	//functin for open this (7) checkpoint 
	public virtual void  OnSeventhPointsEnemyActive ()
	{
		resetWepons ();
		GenEnemyes (6);
		isEnemyActive [6] = true;
		//save state of opened checkpoint (current checkpoint)
		PlayerPrefs.SetInt("loadLevel", 6);
		if(PlayerPrefs.GetInt("unlockedLevels", 0) < 6)
			PlayerPrefs.SetInt("unlockedLevels", 6);
		PlayerPrefs.Save();
		waypoint.isNextPointActive = false;
		InvokeRepeating ("EnemyActive", 5, 6);
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);

        FB.Event4Js("fb_mobile_level_achieved", "7 Start");

	}
	
	//functin for open this (8) checkpoint 
	public virtual void  OnEighthPointsEnemyActive ()
	{
		resetWepons ();
		GenEnemyes (7);
		isEnemyActive [7] = true;
		//save state of opened checkpoint (current checkpoint)
		PlayerPrefs.SetInt("loadLevel", 7);
		if(PlayerPrefs.GetInt("unlockedLevels", 0) < 7)
			PlayerPrefs.SetInt("unlockedLevels", 7);
		PlayerPrefs.Save();
		waypoint.isNextPointActive = false;
		InvokeRepeating ("EnemyActive", 5, 6);
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);

        FB.Event4Js("fb_mobile_level_achieved", "8 Start");

	}
	//functin for open this (9) checkpoint 
	public virtual void  OnNinthPointsEnemyActive ()
	{


		resetWepons ();
		GenEnemyes (8);
		isEnemyActive [8] = true;
		//save state of opened checkpoint (current checkpoint)
		PlayerPrefs.SetInt("loadLevel", 8);
		if(PlayerPrefs.GetInt("unlockedLevels", 0) < 8)
			PlayerPrefs.SetInt("unlockedLevels", 8);
		PlayerPrefs.Save();
		waypoint.isNextPointActive = false;
		InvokeRepeating ("EnemyActive", 4, 6);
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);

        FB.Event4Js("fb_mobile_level_achieved", "9 Start");

	}
	//functin for open this (10) checkpoint 
	public virtual void  OnTenthPointsEnemyActive ()
	{

		resetWepons ();
		GenEnemyes (9);
		isEnemyActive [9] = true;
		//save state of opened checkpoint (current checkpoint)
		PlayerPrefs.SetInt("loadLevel", 9);
		if(PlayerPrefs.GetInt("unlockedLevels", 0) < 9)
			PlayerPrefs.SetInt("unlockedLevels", 9);
		PlayerPrefs.Save();
		waypoint.isNextPointActive = false;
		InvokeRepeating ("EnemyActive", 4, 6);
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);

        FB.Event4Js("fb_mobile_level_achieved", "10 Start");
	}

	//functin for open this (11) checkpoint 
	public virtual void  OnEleventhPointsEnemyActive ()
	{
        
		resetWepons ();
		GenEnemyes (10);
		isEnemyActive [10] = true;
		//save state of opened checkpoint (current checkpoint)
		PlayerPrefs.SetInt("loadLevel", 10);
		if(PlayerPrefs.GetInt("unlockedLevels", 0) < 10)
			PlayerPrefs.SetInt("unlockedLevels", 10);
		PlayerPrefs.Save();
		waypoint.isNextPointActive = false;
		InvokeRepeating ("EnemyActive", 1, 6);
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);
        FB.Event4Js("fb_mobile_level_achieved", "11 Start");
        


	}
	
	/// <summary>
	/// The loop only checks that the index is inside miniTankArray; an out-of-range index spawns
	/// nothing.
	/// </summary>
	public virtual void  OnMiniTankActiveIndex (int miniTankActiveIndex)
	{
		for (int i = 0; i < miniTankArray.Length; i++) {
			
			if (i == miniTankActiveIndex) {
				
				tankActiveIndex = i;
				// The tank spawns 3 seconds later. A second call within that delay overwrites
				// tankActiveIndex, so both spawns use the last index.
				Invoke ("OnMiniTankActive", 3); 
				break;
			}
		}
	}
	
	int tankActiveIndex;
	//function for open minitank with index of number for changing array of minitanks
	public virtual void  OnMiniTankActive ()
	{
		
		//geting rotation of miniTankArray and create id in that position
		GameObject miniTank = Instantiate (miniTankPrefab[tankActiveIndex], miniTankArray[tankActiveIndex].transform.position, miniTankArray[tankActiveIndex].transform.rotation) as GameObject;
		miniTank.SetActive (true);
	}
	
	//canceling calling of those object witch have specify name "EnemyActive", "StartEffects" etc.
	public virtual void  ResetAll ()
	{
		// Resetting the counter makes the next checkpoint wake its enemies from one again.
		nextEnemyActive = 1;
		CancelInvoke ("EnemyActive");
		CancelInvoke ("StartEffects");
		CancelInvoke ("StopEffects");
		CancelInvoke ("AllEnemyDestroy");
		CancelInvoke ("spark");
		
		Global.stopGenBombs = false;
		genSuccess1.SetActive(false);
		genSuccess9.SetActive(false);
		genSuccess9Audio.Stop();
		
		
	}
}
