// The host's part: registers the game's scenes, built as Unity would load them, loads "Menu",
// runs frames and reads commands (README). No scene file of the game is here: each scene below is
// written out in code, with placeholder textures and sounds.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene in code when Engine.LoadScene calls its builder. Engine holds back Awake until
/// the builder returns, so every field set below is in place before any script's Awake runs.
/// </summary>
public static class Scenes {

	public const string Game = "Game";

	public static void Register() {
		Engine.Register("Menu", Menu);
		Engine.Register(Game, GameScene);
		// The empty builder means loading this scene only unloads the previous one and leaves no
		// objects.
		Engine.Register("Final Scene", () => {});
	}

	/// <summary>
	/// The parent is set while the new object is still at the origin, so x, y and z end up local to
	/// the parent. For example, Player at (0, -1, 0) under a camera at (0, 3, 0) sits at world (0,
	/// 2, 0).
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, Transform parent = null) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static void Menu() {
		GameObject menuObject = Obj("Menu");
		LevelMenu levelMenu = menuObject.AddComponent<LevelMenu>();
		menuObject.AddComponent<AudioSource>().clip = new AudioClip("click");
		levelMenu.androidPlugin = Obj("AndroidPlugin").AddComponent<AndroidPlugin>();
		levelMenu.googleMobileAdsScript = Obj("GoogleMobileAds").AddComponent<GoogleMobileAdsScript>();
		levelMenu.startAppAds = Obj("StartAppAds").AddComponent<StartAppAds>();
		levelMenu.TitleImg = new Texture2D("title");
		levelMenu.musicOnText = new Texture2D("music on");
		levelMenu.musicoffText = new Texture2D("music off");
		levelMenu.txtQuit = new Texture2D("quit");
		levelMenu.bg = new Texture2D("background");
		levelMenu.LevelLocked = new Texture2D("locked");
		levelMenu.SettingBg = new Texture2D("settings");
		levelMenu.ExitText = "Do you really want to quit?";
		// Engine.Click matches a button that has no text by its style name. Index 0 is named
		// "music" and indexes 8 to 10 are named "next", "play" and "prev"; every other slot is
		// named "style" plus its index, such as "style3", so these buttons can be clicked by those
		// names.
		string[] styles = { "music", "", "", "", "", "", "", "", "next", "play", "prev" };
		levelMenu.skins = new GUISkin { customStyles = Enumerable.Range(0, 30).Select(i => new GUIStyle { name = i < styles.Length && styles[i] != "" ? styles[i] : "style" + i }).ToArray() };
		// Eleven levels, numbered 1 to 11 in their texture names and objectives, all load the same
		// "Game" scene.
		levelMenu.levels = Enumerable.Range(1, 11).Select(i => new LevelMenu.Levels {
			sceneNameToLoad = Game,
			levelTexture = new Texture2D("level " + i),
			levelBackground = new Texture2D("level background " + i),
			PlayBackground = new Texture2D("play background " + i),
			missionObjective = "Mission " + i + ": clear checkpoint " + i,
		}).ToList();
	}

	/// <summary>
	/// Route(-15, 30) starts at (-15, 0, 30) and walks through (-7.5, 0, 25), then (-5, 0, 20).
	/// </summary>
	static WalkPoint.WalkRoute Route(float x, float z) {
		return new WalkPoint.WalkRoute {
			genPoint = Obj("GenPoint", x, 0, z).transform,
			transforms = new[] { Obj("RoutePoint", x / 2, 0, z - 5).transform, Obj("RoutePoint", x / 3, 0, z - 10).transform },
		};
	}

	/// <summary>
	/// The object is left inactive, so Engine.Wake skips it and its GenOnSuccess gets no Awake and
	/// no frames until something activates it.
	/// </summary>
	static GameObject Success(string name, GameObject soldier) {
		GameObject success = Obj(name, 10, 0, 40);
		GenOnSuccess gen = success.AddComponent<GenOnSuccess>();
		gen.genObj1 = gen.genObj2 = soldier;
		gen.walkPoints = new[] { Obj("RoutePoint", 5, 0, 30).transform, Obj("RoutePoint", 0, 0, 20).transform };
		success.SetActive(false);
		return success;
	}

	static void GameScene() {
		GameObject cameraObject = Obj("Main Camera", 0, 3, 0);
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		PlayerRotation playerRotation = cameraObject.AddComponent<PlayerRotation>();
		cameraObject.AddComponent<CameraMove>().speed = 2;
		// Player is parented to the camera so that it moves with it; this is what lets camera
		// movement carry Player into the Generator trigger below.
		GameObject player = Obj("Player", 0, -1, 0, cameraObject.transform);
		player.tag = "Player";
		player.AddComponent<Collider>().radius = 3;
		PlayerProperties playerProperties = player.AddComponent<PlayerProperties>();
		playerRotation.enemyFirePos = Obj("EnemyFirePos", 0, 2, 1).transform;
		Obj("PlayerSpawn");
		Obj("CameraWaypoint1", 0, 3, 0);
		Obj("CameraWaypoint2", 0, 3, -10);
		Obj("GameMenu").AddComponent<menu>();
		Obj("Waypoint").AddComponent<waypoint>();
		AndroidPlugin androidPlugin = Obj("AndroidPlugin").AddComponent<AndroidPlugin>();
		// The terrain spans -100 to 100 in x and z. TerrainHandler places the tree at 0.6 * 200 -
		// 100 = 20 in x and 0.4 * 200 - 100 = -20 in z.
		Terrain terrain = Obj("Terrain", -100, 0, -100).AddComponent<Terrain>();
		terrain.terrainData = new TerrainData {
			size = new Vector3(200, 10, 200),
			heights = new float[,] { { 0, 0.1f }, { 0.1f, 0.2f } },
			treeInstances = new[] { new TreeInstance { position = new Vector3(0.6f, 0, 0.4f) } },
		};

		// prefabs
		GameObject enemy = Obj("Enemy");
		enemy.tag = "Enemy";
		PatrolBehavior patrol = enemy.AddComponent<PatrolBehavior>();
		// Engine.Running skips disabled scripts, so this PatrolBehavior gets no Start or Update
		// until it is enabled.
		patrol.enabled = false;
		patrol.speed = 2;
		enemy.AddComponent<Animation>();
		enemy.AddComponent<Collider>().radius = 0.8f;
		enemy.AddComponent<EnemyRotation>();
		// The child is named like the Sparks prefab below, so name lookups and the object list can
		// show both.
		Obj("Sparks", 0, 1, 1, enemy.transform).SetActive(false);
		Obj("Flame", 0, 1, 1.2f, enemy.transform).SetActive(false);
		GameObject enemyAudio = Obj("EnemyAudio", 0, 1, 0, enemy.transform);
		enemyAudio.AddComponent<AudioSource>();
		enemyAudio.SetActive(false);
		enemy.SetActive(false);
		GameObject spark = Obj("Sparks");
		spark.AddComponent<Rigidbody>();
		GameObject soldier = Obj("Soldier");
		soldier.tag = "Enemy";
		soldier.AddComponent<PatrolBehavior>();
		soldier.AddComponent<Collider>();
		GameObject bullet = Obj("TankBullet");
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<DestroyAfterTime>();
		GameObject miniTank = Obj("Mini Tank");
		// Because the tank is a child, cloning "Mini Tank" copies it too. On the copy,
		// bulletPosition is remapped to the copy's own child, while bullet lies outside the
		// hierarchy and keeps pointing at the prefab.
		GameObject tank = Obj("MiniTank", 0, 0, 0, miniTank.transform);
		tank.AddComponent<AudioSource>();
		tank.AddComponent<Collider>().radius = 1.5f;
		MiniTankAI miniTankAI = tank.AddComponent<MiniTankAI>();
		miniTankAI.bullet = bullet.transform;
		miniTankAI.bulletPosition = Obj("BulletPosition", 0, 1, 0, tank.transform).transform;
		miniTankAI.enemyAudio = new AudioClip("machine gun");
		miniTank.SetActive(false);
		GameObject apache = Obj("Apache");
		HeliMainWingSpin wingSpin = apache.AddComponent<HeliMainWingSpin>();
		wingSpin.backFan = Obj("BackFan", 0, 2, -6, apache.transform);
		wingSpin.topfan = Obj("TopFan", 0, 3, 0, apache.transform);
		// This runs after each prefab is fully built. It marks each object and its children as
		// outside the scene, so they are never updated, found, printed or awoken; only their
		// clones are.
		foreach(GameObject prefab in new[] { enemy, spark, soldier, bullet, miniTank, apache })
			Engine.Prefab(prefab);

		GameObject enemies = Obj("Enemies");
		CharacterEnemyAI enemyAI = enemies.AddComponent<CharacterEnemyAI>();
		enemyAI.androidPlugin = androidPlugin;
		enemyAI.SPlayerRotation = playerRotation;
		enemyAI.playerObject = playerProperties;
		enemyAI.enemyPrefab = enemy;
		enemyAI.SparkPrefab = spark;
		// There are 11 checkpoints, c = 0 to 10. Each has two mirrored routes starting at x = -15
		// and x = 15, with z = 30 + 5c, so the last one starts at z = 80.
		enemyAI.walkPoints = Enumerable.Range(0, 11).Select(c => new WalkPoint { walkPoints = new[] { Route(-15, 30 + 5 * c), Route(15, 30 + 5 * c) } }).ToArray();
		// Nine points run from x = -20 to x = 20 in steps of 5 at z = 25, each paired with the
		// same tank prefab.
		enemyAI.miniTankArray = Enumerable.Range(0, 9).Select(i => Obj("MiniTankPoint", -20 + 5 * i, 0, 25)).ToArray();
		enemyAI.miniTankPrefab = Enumerable.Repeat(miniTank, 9).ToArray();
		enemyAI.genSuccess1 = Success("Success1", soldier);
		enemyAI.genSuccess9 = Success("Success9", soldier);
		enemyAI.genSuccess9Audio = enemies.AddComponent<AudioSource>();
		enemyAI.playerHitSound = Obj("PlayerHitSound");
		enemyAI.playerHitSound.AddComponent<AudioSource>();
		enemyAI.playerHitSound.SetActive(false);

		HeliInstantiate heli = Obj("HeliSpawner").AddComponent<HeliInstantiate>();
		heli.heli = apache.transform;
		// Seven start points run from x = -60 to x = 60 in steps of 20, all 40 high at z = 80.
		heli.heliStartPosition = Enumerable.Range(0, 7).Select(i => Obj("HeliStart", -60 + 20 * i, 40, 80).transform).ToArray();

		// spawns soldiers when the player, moved with the camera, enters its trigger
		GameObject generator = Obj("Generator", 0, 3, -10);
		// StepPhysics fires OnTriggerEnter when the distance is at most the sum of the radii, 2 +
		// 3 = 5 with Player. Player is at (0, 2, z) and the trigger at (0, 3, -10). At z = 0 the
		// gap is about 10.05, so the trigger fires only once the camera's z is within about 4.9 of
		// -10, as on CameraWaypoint2.
		Collider trigger = generator.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.radius = 2;
		ObjectGenerator objectGenerator = generator.AddComponent<ObjectGenerator>();
		objectGenerator.genOnTrigger = true;
		objectGenerator.isLastGeneratingPoint = true;
		objectGenerator.audio = generator.AddComponent<AudioSource>();
		objectGenerator.audioSound = new AudioClip("alarm");
		objectGenerator.soundOnGameEnd = new[] { new AudioClip("game end") };
		objectGenerator.genratePoints = new[] { new ObjectGenerator.GenPoints {
			genPoint = Obj("GenPoint", 0, 0, -25).transform,
			objsToGen = new[] { soldier },
			walkPoints = new[] { new ObjectGenerator.WalkRoot { walkPoints = new[] { Obj("RoutePoint", 0, 0, -18).transform } } },
			totalObjsToGenMin = 2, totalObjsToGenMax = 4, genRadiusMin = 2, genRadiusMax = 4,
		} };

		// shots in flight: the player's cannon shell and an enemy shot
		GameObject cannon = Obj("CannonBullet", 0, 2, 2);
		cannon.AddComponent<Rigidbody>();
		// The shell also gets a Rigidbody, which StepPhysics moves by its velocity each frame.
		cannon.AddComponent<CannonBullet>().bulletspeed = 20;
		cannon.AddComponent<Damage>();
		DestroyAfterTime shellTimer = cannon.AddComponent<DestroyAfterTime>();
		// The timer is set to destroy the shell 3 seconds after it starts.
		shellTimer.destroyObj = cannon;
		shellTimer.destroyTime = 3;
		GameObject shot = Obj("EnemyShot", 20, 2, 20);
		shot.AddComponent<EnemyBulletRotate>().speed = 1;
		// Nothing else shown here removes this shot, so a 10-second timer governs how long it
		// stays.
		shot.AddComponent<DestroyAfterTime>().destroyTime = 10;
	}
}

public static class Program {

	/// <summary>
	/// Prints the scene and time, then the controls drawn by the last frame's OnGUI, then the
	/// active objects with repeated names merged, such as "RoutePoint x4".
	/// </summary>
	static void Print() {
		Console.WriteLine(string.Format("--- {0}, {1:F2} s", Engine.scene, Time.time));
		foreach(Control c in Engine.controls) Console.WriteLine(c);
		Console.WriteLine("Objects: " + string.Join(", ", Engine.Active().GroupBy(o => o.name).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
	}

	public static void Main() {
		Scenes.Register();
		Engine.LoadScene("Menu");
		// One frame runs Start and OnGUI so that the menu's buttons exist before the first print.
		Engine.Frame();
		Print();
		string line;
		// Null means input has ended, which ends the program.
		while((line = Console.ReadLine()) != null) {
			line = line.Trim();
			float seconds;
			if(line == "") continue;
			if(line == "esc") {
				Engine.Press(KeyCode.Escape);
			} else if(line.StartsWith("wait ") && float.TryParse(line.Substring(5), out seconds)) {
				Engine.Run(seconds);
			} else if(line.StartsWith("destroy ")) {
				// Destroy only queues the object. It is removed at the end of the next frame, when
				// its due time has been reached.
				foreach(GameObject o in Engine.Active().Where(o => o.name == line.Substring(8))) UnityEngine.Object.Destroy(o);
			} else if(!Engine.Click(line)) {
				Console.WriteLine("No control or command: " + line);
				// An unknown command skips the frames and the print, so the game does not advance.
				continue;
			}
			// The first frame delivers the click or key and may load a new scene at its end. The
			// second frame draws that scene's controls, so the print reflects the command.
			Engine.Frame();
			Engine.Frame();
			Print();
		}
	}
}
