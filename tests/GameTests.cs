using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The game scene.
public class GameTests {

	/// <summary>
	/// The scene's CharacterEnemyAI, through Play.Get; the other helpers read it again on each
	/// call.
	/// </summary>
	static CharacterEnemyAI AI() { return Play.Get<CharacterEnemyAI>(); }
	/// <summary>
	/// The AI's enemyWaypoints field, read by name and cast to GameObject[]; it holds the enemies
	/// of the current group, eight for the first checkpoint, as the first test checks.
	/// </summary>
	static GameObject[] Slots() { return (GameObject[])Play.Field(AI(), "enemyWaypoints"); }
	/// <summary>
	/// Counts active objects whose name matches exactly, so spawned copies must be asked for with
	/// their "(Clone)" suffix.
	/// </summary>
	static int Count(string name) { return Engine.Active().Count(o => o.name == name); }
	/// <summary>
	/// Checkpoint numbers here are one-based while the saved loadLevel is zero-based:
	/// Start(loadLevel: 3) is expected to start checkpoint 4.
	/// </summary>
	static bool Started(int checkpoint) { return Play.Did("Facebook event fb_mobile_level_achieved " + checkpoint + " Start"); }

	/// <summary>
	/// With the defaults this opens checkpoint 1 with music on; the scene is loaded first and PLAY
	/// is clicked afterwards.
	/// </summary>
	static void Start(int loadLevel = 0, bool music = true) {
		Play.Load(Scenes.Game, loadLevel, music);
		Play.Click("PLAY");
	}

	// The player's shots: the whole group and any mini tank destroyed, then the one-second poll.
	static void Clear() {
		// The list is built before any Destroy call, so the destroying does not run while
		// Engine.Active is still being enumerated.
		foreach(GameObject o in Slots().Concat(Engine.Active().Where(o => o.name == "Mini Tank(Clone)")).ToList())
			Object.Destroy(o);
		// 1.1 s is just past the one-second poll, so the cleared group has been noticed before the
		// caller asserts.
		Engine.Run(1.1f);
	}

	/// <summary>
	/// Waits 5 s for the group to come, then steps frame by frame until the first slot loses its
	/// PatrolBehavior, the sign that it has finished walking and started firing; the returned enemy
	/// is that first slot.
	/// </summary>
	static GameObject FiringEnemy() {
		Engine.Run(5);
		GameObject enemy = Slots()[0];
		// The cap of 900 frames, 15 s at the 60 frames a second used throughout these tests, stops
		// the loop from hanging; the caller's assertions then fail instead.
		for(int i = 0; i < 900 && enemy.GetComponent<PatrolBehavior>() != null; i++)
			Engine.Frame();
		return enemy;
	}

	/// <summary>
	/// Smallest difference between two headings in degrees, whatever their wrap: a = 350, b = 10
	/// gives d = 340 and a result of min(340, 20) = 20.
	/// </summary>
	static float Yaw(float a, float b) {
		float d = Math.Abs(a - b) % 360;
		return Math.Min(d, 360 - d);
	}

	[Fact]
	public void FirstGroupComesAndClearingItOpensTheNext() {
		Play.Load(Scenes.Game);
		// Signed in before PLAY so that clearing the group also submits the score, which the last
		// assertion looks for.
		AndroidPlugin.signedIn = true;
		Play.Click("PLAY");
		// The checkpoint's start event comes between 1.9 s and 2.1 s after PLAY.
		Engine.Run(1.9f);
		Assert.False(Started(1));
		Engine.Run(0.2f);
		Assert.True(Started(1));
		Assert.Equal(8, Slots().Count(e => e != null));
		Engine.Run(1.1f);
		// Enemies are activated one at a time: one 1.1 s after the start, a second after 6 s more.
		Assert.Equal(1, Slots().Count(e => e.activeSelf));
		Engine.Run(6);
		Assert.Equal(2, Slots().Count(e => e.activeSelf));
		PlayerProperties player = Play.Get<PlayerProperties>();
		// Health and ammunition are lowered first, so the refill to 100 and 30 on clearing can be
		// seen.
		player.playerHealth = 10;
		Play.Get<PlayerRotation>().amonation = 0;
		Clear();
		Assert.True(Started(2));
		Assert.Equal(100, player.playerHealth);
		Assert.Equal(30, Play.Get<PlayerRotation>().amonation);
		Assert.Equal(1, PlayerPrefs.GetInt("loadLevel", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevels", 0));
		Assert.Equal("True", PlayerPrefs.GetString("Main_Gate_Cleared"));
		Assert.True(Play.Did("Games services submit score 30 to YOUR_LEADERBOARD_ID"));
	}

	[Fact]
	public void CheckpointsOpenInOrderSavingTheirStateUntilTheFinalScene() {
		Start();
		Engine.Run(2);
		// Indexed by k - 1 for the checkpoint k just cleared: the score saved after it, the
		// waypoint index of the mini tank that follows (-1 for none; index i puts the tank at x =
		// -20 + 5 * i, so 3 gives -5), and the PlayerPrefs key expected to read "True", where an
		// empty entry means none is expected.
		int[] scores = { 30, 40, 50, 60, 70, 80, 90, 100, 120 };
		int[] tanks = { -1, 0, 1, 2, 3, 4, 5, 7, 8 };
		string[] quests = { "Main_Gate_Cleared", "Main_Compound_Cleared", "", "", "", "", "Side_Tower_Disabled", "", "Surrounding_Area_Secured" };
		for(int k = 1; k <= 9; k++) {
			Clear();
			// Checkpoint 2 ends with a success display, and the next checkpoint starts only after
			// a further wait, covered here by 15 s.
			if(k == 2) {
				Assert.True(AI().genSuccess1.activeSelf);
				Engine.Run(15);
			}
			Assert.True(Started(k + 1));
			// The checkpoint after the next one must not have started yet, so checkpoints open one
			// at a time.
			Assert.False(Started(k + 2));
			Assert.Equal(k, PlayerPrefs.GetInt("loadLevel", -1));
			Assert.Equal(k, PlayerPrefs.GetInt("unlockedLevels", -1));
			Assert.Equal(scores[k - 1], PlayerPrefs.GetInt("scores", -1));
			Assert.Equal(quests[k - 1] != "", PlayerPrefs.GetString(quests[k - 1]) == "True");
			Engine.Run(3);
			GameObject tank = Play.Find("Mini Tank(Clone)");
			if(tanks[k - 1] < 0)
				Assert.True(tank == null);
			else
				Assert.Equal(-20 + 5 * tanks[k - 1], tank.transform.position.x, 3);
		}
		// The tenth clear ends with the ninth success display, and after it the final scene loads
		// with a score of 200.
		Clear();
		Assert.True(AI().genSuccess9.activeSelf);
		Engine.Run(15);
		Assert.Equal("Final Scene", Engine.scene);
		Assert.Equal(200, PlayerPrefs.GetInt("scores", -1));
		Assert.Equal("True", PlayerPrefs.GetString("Undefeatable_Courage"));
	}

	[Fact]
	public void ResumedLevelOpensThatCheckpointNext() {
		Start(loadLevel: 3);
		Assert.True(Started(4));
		Assert.Equal(50, PlayerPrefs.GetInt("scores", -1));
		// Resuming must not also start checkpoint 1 later on.
		Engine.Run(3);
		Assert.False(Started(1));
	}

	[Fact]
	public void EnemyDonePatrollingShootsThePlayer() {
		Start(loadLevel: 3);
		PlayerProperties player = Play.Get<PlayerProperties>();
		FiringEnemy();
		// One frame is stepped before the measurement, and the health lost over the next single
		// frame must be 0.47 to three decimals.
		Engine.Frame();
		float health = player.playerHealth;
		Engine.Frame();
		Assert.Equal(0.47f, health - player.playerHealth, 3);
		Engine.Run(3);
		Assert.True(AI().playerHitSound.activeSelf);
		// Play continues until health runs out, which deactivates the player object.
		for(int i = 0; i < 900 && player.playerHealth > 0; i++)
			Engine.Frame();
		Assert.False(player.gameObject.activeSelf);
	}

	[Fact]
	public void WithMusicOffNoHitSoundNorEnemyAudio() {
		Start(loadLevel: 3, music: false);
		GameObject enemy = FiringEnemy();
		Engine.Run(3);
		Assert.True(Play.Get<PlayerProperties>().playerHealth < 100);
		// With music off, neither the hit sound object nor the enemy's own audio child is turned
		// on, although the player is still damaged.
		Assert.False(AI().playerHitSound.activeSelf || enemy.transform.Find("EnemyAudio").gameObject.activeSelf);
	}

	[Fact]
	public void FiringEnemyShowsFlameAndSendsSparksTowardThePlayer() {
		Start(loadLevel: 3);
		GameObject enemy = FiringEnemy(), spark = null;
		// Waits at most 60 frames, one second, for the first spark copy.
		for(int i = 0; i < 60 && spark == null; i++) {
			Engine.Frame();
			spark = Play.Find("Sparks(Clone)");
		}
		Assert.Equal("Fire", enemy.GetComponent<Animation>().playing);
		Assert.True(enemy.transform.Find("Flame").gameObject.activeSelf && enemy.transform.Find("EnemyAudio").gameObject.activeSelf);
		// The expected spark velocity is 60 units a second along the line from the enemy's Sparks
		// child to the player's enemyFirePos.
		Vector3 toPlayer = (AI().SPlayerRotation.enemyFirePos.position - enemy.transform.Find("Sparks").position).normalized * 60;
		Assert.True(Vector3.Distance(toPlayer, spark.GetComponent<Rigidbody>().velocity) < 0.01f);
		// A spark is gone 0.75 s after it appears.
		Engine.Run(0.75f);
		Assert.True(spark == null);
		GameObject flame = enemy.transform.Find("Flame").gameObject;
		// The flame goes out within 150 frames, and 1.5 s later it is lit again for the next
		// burst.
		for(int i = 0; i < 150 && flame.activeSelf; i++)
			Engine.Frame();
		Assert.False(flame.activeSelf);
		Engine.Run(1.5f);
		Assert.True(flame.activeSelf);
		// Pausing hides both the flame and the enemy audio.
		Play.Click("PAUSE");
		Assert.False(enemy.transform.Find("Flame").gameObject.activeSelf || enemy.transform.Find("EnemyAudio").gameObject.activeSelf);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(9)]
	public void SuccessCheckpointsShowTheirSuccessThenClear(int level) {
		// Levels 1 and 9 resume at checkpoints 2 and 10, which end with genSuccess1 and
		// genSuccess9.
		Start(loadLevel: level);
		GameObject success = level == 1 ? AI().genSuccess1 : AI().genSuccess9;
		Clear();
		// While the success display is shown, bomb generation is stopped; the success audio plays
		// only for checkpoint 10.
		Assert.True(Global.stopGenBombs && success.activeSelf);
		Assert.Equal(level == 9, AI().genSuccess9Audio.isPlaying);
		// Soldiers keep coming during the display: one right away and a second 2 s later.
		Assert.Equal(1, Count("Soldier(Clone)"));
		Engine.Run(2);
		Assert.Equal(2, Count("Soldier(Clone)"));
		// The display is still up 13.5 s after the clear and gone by 15 s, when the next
		// checkpoint or the final scene has started and bombs are allowed again.
		Engine.Run(11.5f);
		Assert.True(success.activeSelf);
		Engine.Run(1.5f);
		Assert.True(level == 1 ? Started(3) : Engine.scene == "Final Scene");
		Assert.False(Global.stopGenBombs);
	}

	[Fact]
	public void MiniTankTurnsItsYawToThePlayerWithSound() {
		Start(loadLevel: 2);
		Engine.Run(3.1f);
		GameObject tank = Play.Find("MiniTank");
		// A tenth of a second after the mini tank appears, its machine gun sound is already
		// playing.
		Engine.Run(0.1f);
		AudioSource audio = tank.GetComponent<AudioSource>();
		Assert.True(audio.isPlaying);
		Assert.Equal("machine gun", audio.clip.name);
		Engine.Run(5);
		Vector3 angles = tank.transform.rotation.eulerAngles;
		Vector3 look = Quaternion.LookRotation(tank.transform.position - Play.Find("PlayerSpawn").transform.position).eulerAngles;
		// Pitch -90 reads back as 270 in the [0, 360) form; at that pitch eulerAngles folds any
		// roll into the yaw, which must lie within 1 degree of the heading from PlayerSpawn to the
		// tank.
		Assert.Equal(270, angles.x, 1);
		Assert.True(Yaw(look.y, angles.y) < 1);
	}

	[Fact]
	public void BurstsOfFifteenShotsThenRest() {
		Start(loadLevel: 2, music: false);
		// Shots are recorded for 7 s of frames, each under the time it was first seen.
		Engine.Run(2.9f);
		Dictionary<GameObject, float> shots = new Dictionary<GameObject, float>();
		for(int i = 0; i < 60 * 7; i++) {
			Engine.Frame();
			foreach(GameObject b in Engine.Active().Where(o => o.name == "TankBullet(Clone)"))
				shots.TryAdd(b, Time.time);
		}
		float[] times = shots.Values.ToArray();
		for(int i = 1; i < 15; i++)
			Assert.InRange(times[i] - times[i - 1], 0.19f, 0.25f);
		Assert.InRange(times[15] - times[14], 2f, 3.3f);
		// Bullets live about half a second: at the end, a recorded bullet has been destroyed
		// exactly when it was first seen more than 0.52 s earlier.
		Assert.All(shots, s => Assert.Equal(s.Value < Time.time - 0.52f, s.Key == null));
		Assert.False(Play.Find("MiniTank").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PlayerEnteringTheTriggerSpawnsSoldiersOnTheirRoute() {
		Play.Load(Scenes.Game);
		ObjectGenerator generator = Play.Get<ObjectGenerator>();
		// Moving the camera brings the player into the generator's trigger; nothing else starts
		// the spawning here.
		Play.Click("Move Camera");
		Engine.Run(6);
		GameObject[] soldiers = Engine.Active().Where(o => o.name == "Soldier(Clone)").ToArray();
		Assert.InRange(soldiers.Length, 2, 3);
		Assert.True(generator.audio.isPlaying && generator.audio.clip.name == "alarm");
		Vector3 route = generator.genratePoints[0].walkPoints[0].walkPoints[0].position;
		// Every soldier stands on the first walk point of the first route of the first generation
		// point.
		Assert.All(soldiers, s => Assert.True(Vector3.Distance(route, s.transform.position) < 0.001f));
		foreach(GameObject s in soldiers)
			Object.Destroy(s);
		Engine.Run(0.1f);
		// Destroying every soldier plays "game end" once and stops the alarm; the cleared
		// lastOneShot stays null a frame later, so the sound does not repeat.
		Assert.Equal("game end", generator.audio.lastOneShot.name);
		Assert.False(generator.audio.isPlaying);
		generator.audio.lastOneShot = null;
		Engine.Frame();
		Assert.Null(generator.audio.lastOneShot);
	}

	[Fact]
	public void GeneratorModesSkipsAndPlacement() {
		Play.Load(Scenes.Game);
		ObjectGenerator generator = Play.Get<ObjectGenerator>();
		Vector3 point = generator.genratePoints[0].genPoint.position;
		// The tree is moved near the generation point; normalized z = (point.z + 100) / 200
		// assumes a terrain 200 units deep starting at z = -100, so point.z = 20 maps to 0.6.
		Terrain.activeTerrain.terrainData.treeInstances[0].position = new Vector3(0.5f, 0, (point.z + 100) / 200);
		// With no walk points, a radius of exactly 1 and no trigger, Start spawns right away; each
		// soldier must lie 1.5 to 3 units from the point horizontally and sit at the terrain
		// height.
		generator.genratePoints[0].walkPoints = null;
		generator.genratePoints[0].genRadiusMin = generator.genratePoints[0].genRadiusMax = 1;
		generator.genOnTrigger = false;
		Engine.Send(generator, "Start");
		int made = Count("Soldier(Clone)");
		Assert.InRange(made, 2, 3);
		foreach(Vector3 p in Engine.Active().Where(o => o.name == "Soldier(Clone)").Select(o => o.transform.position)) {
			Assert.InRange(Vector3.Distance(new Vector3(p.x, 0, p.z), new Vector3(point.x, 0, point.z)), 1.5f, 3);
			Assert.Equal(Terrain.activeTerrain.SampleHeight(p), p.y, 3);
		}
		// In this mode the soldiers are made once: none are added over 3 s.
		Engine.Run(3);
		Assert.Equal(made, Count("Soldier(Clone)"));
		// In unlimited mode with a fixed 1 s interval, more soldiers appear within 1.05 s.
		generator.genUnlimitedObjects = true;
		generator.minimumGenTime = generator.maximumGenTime = 1;
		Engine.Send(generator, "Start");
		Engine.Run(1.05f);
		Assert.True(Count("Soldier(Clone)") > made);
		made = Count("Soldier(Clone)");
		// Pause, stopGenBombs and then trigger mode, each for its own span, keep the count
		// unchanged.
		PlayerRotation.isPause = true;
		Engine.Run(1);
		PlayerRotation.isPause = false;
		Global.stopGenBombs = true;
		Engine.Run(1);
		generator.genOnTrigger = true;
		Global.stopGenBombs = false;
		Engine.Run(2);
		Assert.Equal(made, Count("Soldier(Clone)"));
		TreeInstance[] trees = Terrain.activeTerrain.terrainData.treeInstances;
		// 900 trees in a 30 by 30 grid around the first tree, stepped by 0.01 in normalized units
		// from -0.15 to 0.14; the soldiers placed among them must still stay within 28 units.
		Terrain.activeTerrain.terrainData.treeInstances = Enumerable.Range(0, 900).Select(i => new TreeInstance { position = trees[0].position + new Vector3(i % 30 - 15, 0, i / 30 - 15) / 100 }).ToArray();
		generator.genOnTrigger = generator.genUnlimitedObjects = false;
		Engine.Send(generator, "Start");
		// The soldiers made by this last Start are taken as the ones listed after the earlier
		// ones.
		Vector3[] placed = Engine.Active().Where(o => o.name == "Soldier(Clone)").Skip(made).Select(o => o.transform.position).ToArray();
		Assert.InRange(placed.Length, 2, 3);
		Assert.All(placed, p => Assert.True(Math.Abs(p.x) < 28 && Math.Abs(p.z - point.z) < 28));
		Engine.Send(generator, "OnDrawGizmosSelected");
		// Gizmos draw two spheres at the generation point, blue first and then red, each with
		// radius 1, as min and max are both set to 1.
		Assert.Equal(new[] { (point, 1f, Color.blue), (point, 1f, Color.red) }, Gizmos.drawn);
	}

	[Fact]
	public void HelicopterAt5sThenAgain100sAfterItIsGone_RotorsSpin() {
		Play.Load(Scenes.Game);
		Engine.Run(4.9f);
		Assert.True(Play.Find("Apache(Clone)") == null);
		Engine.Run(0.2f);
		GameObject heli = Play.Find("Apache(Clone)");
		Assert.Contains(heli.transform.position, Play.Get<HeliInstantiate>().heliStartPosition.Select(p => p.position));
		Transform back = heli.transform.Find("BackFan"), top = heli.transform.Find("TopFan");
		// Rotor turning is checked by rotating the up vector by the change over one frame and
		// comparing it with 1000/60 degrees about x for the back fan and about z for the top fan,
		// that is 1000 degrees a second.
		Quaternion back0 = back.localRotation, top0 = top.localRotation;
		Engine.Frame();
		Assert.True(Vector3.Distance(Quaternion.Euler(1000f / 60, 0, 0) * Vector3.up, Quaternion.Inverse(back0) * back.localRotation * Vector3.up) < 0.001f);
		Assert.True(Vector3.Distance(Quaternion.Euler(0, 0, 1000f / 60) * Vector3.up, Quaternion.Inverse(top0) * top.localRotation * Vector3.up) < 0.001f);
		// After the helicopter is destroyed, the next one comes between 99 and 100.5 s later.
		Object.Destroy(heli);
		Engine.Run(99);
		Assert.True(Play.Find("Apache(Clone)") == null);
		Engine.Run(1.5f);
		Assert.False(Play.Find("Apache(Clone)") == null);
	}

	[Fact]
	public void MoveCameraGoesFromWaypoint1To2AtItsSpeed() {
		Play.Load(Scenes.Game);
		Transform camera = Camera.main.transform;
		Play.Click("Move Camera");
		Engine.Run(1);
		// One second after Move Camera is clicked, the camera's z lies between -2.1 and -1.95; by
		// six seconds it has reached CameraWaypoint2.
		Assert.InRange(camera.position.z, -2.1f, -1.95f);
		Engine.Run(5);
		Assert.True(Vector3.Distance(Play.Find("CameraWaypoint2").transform.position, camera.position) < 0.001f);
	}

	[Fact]
	public void CannonBulletSpeedsUpAlongItsZAndShotsGoInTime() {
		Play.Load(Scenes.Game);
		GameObject shell = Play.Find("CannonBullet"), shot = Play.Find("EnemyShot");
		Rigidbody body = shell.GetComponent<Rigidbody>();
		Engine.Run(1);
		float speed = body.velocity.magnitude;
		// About 20 units a second after one second, along the shell's own forward axis, and more
		// than double that by 2.9 s.
		Assert.InRange(speed, 19, 21);
		Assert.True(Vector3.Distance(shell.transform.forward, body.velocity.normalized) < 0.001f);
		Engine.Run(1.9f);
		Assert.True(body.velocity.magnitude > 2 * speed);
		Engine.Run(0.2f);
		// The shell is gone by 3.1 s while the shot remains, and the shot is gone after 7 s more.
		Assert.True(shell == null);
		Assert.False(shot == null);
		Engine.Run(7);
		Assert.True(shot == null);
	}

	[Fact]
	public void EnemyShotTurnsTowardEnemyFirePosUnlessItHasAPatrol() {
		Play.Load(Scenes.Game);
		EnemyBulletRotate shot = Play.Get<EnemyBulletRotate>();
		Vector3 target = Play.Find("EnemyFirePos").transform.position;
		Func<float> angle = () => MathF.Acos(Vector3.Dot(shot.transform.forward, (target - shot.transform.position).normalized));
		float before = angle();
		Engine.Run(0.5f);
		// The angle between the shot's forward and the direction to EnemyFirePos shrinks by 0.5
		// radians in 0.5 s, a turn of 1 radian a second.
		Assert.Equal(before - 0.5f, angle(), 2);
		// Any PatrolBehavior on the shot, even a disabled one, stops the turning.
		shot.patrolBehavior = shot.gameObject.AddComponent<PatrolBehavior>();
		shot.patrolBehavior.enabled = false;
		before = angle();
		Engine.Run(0.5f);
		Assert.Equal(before, angle(), 4);
	}

	[Fact]
	public void EnemyTurnsItsYawTowardTheCameraWhilePlaying() {
		Start();
		Engine.Run(3.1f);
		Transform enemy = Slots()[0].transform;
		Engine.Run(3);
		Vector3 angles = enemy.rotation.eulerAngles;
		// Only the yaw turns: pitch and roll stay exactly 0, and the yaw comes within 5 degrees of
		// facing the camera.
		Assert.True(angles.x == 0 && angles.z == 0);
		Assert.True(Yaw(Quaternion.LookRotation(Camera.main.transform.position - enemy.position).eulerAngles.y, angles.y) < 5);
		// When isPlay is cleared, the rotation stays exactly as it was.
		menu.isPlay = false;
		Quaternion held = enemy.rotation;
		Engine.Run(1);
		Assert.Equal(held, enemy.rotation);
	}

	[Fact]
	public void PlayPauseAndResume() {
		Start();
		Assert.True(menu.isPlay && Play.Shows("PAUSE"));
		Play.Click("PAUSE");
		Assert.True(PlayerRotation.isPause && Play.Shows("RESUME"));
		// Three seconds pass while paused, longer than the 2 s start delay, yet checkpoint 1
		// starts only at the resume click.
		Engine.Run(3);
		Assert.False(Started(1));
		Play.Click("RESUME");
		Assert.False(PlayerRotation.isPause);
		Assert.True(Started(1));
	}

	[Fact]
	public void EnemyWalksItsRouteThenStopsPatrolling() {
		Start();
		Engine.Run(3.1f);
		GameObject enemy = Slots()[0];
		PatrolBehavior patrol = enemy.GetComponent<PatrolBehavior>();
		Transform[] route = patrol.walkPoints;
		// The enemy's route is one of the routes listed in the AI's first walkPoints entry.
		Assert.Contains(route, AI().walkPoints[0].walkPoints.Select(r => r.transforms));
		Vector3 before = enemy.transform.position;
		Engine.Frame();
		// One frame moves the enemy by speed / 60.
		Assert.Equal(patrol.speed / 60, Vector3.Distance(before, enemy.transform.position), 3);
		for(int i = 0; i < 900 && enemy.GetComponent<PatrolBehavior>() != null; i++)
			Engine.Frame();
		// Patrolling ends with the PatrolBehavior removed and the enemy standing on the route's
		// second point.
		Assert.True(Vector3.Distance(route[1].position, enemy.transform.position) < 0.001f);
	}
}
