// The start's host part: builds what the game scene holds, as the engine would load it, and wires
// GamePlay's Inspector fields as the scene has them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using IntenseTPS;
using IntenseTPS.Common;
using Invector.CharacterController;

/// <summary>
/// Creates the game scene's objects in code and returns its GamePlay component with every Inspector
/// reference filled in, ready for the next Host.Frame to wake it. Templates that the scripts copy
/// sit under an inactive Prefabs holder. The three player setups (on foot, shooter, driver), the
/// twenty levels, the level-2 cut scene and the GUI panels all start inactive or disabled. GamePlay
/// then turns on only what the saved level needs.
/// </summary>
public static class GamePlayScene
{
	/// <summary>The most civilians alive at once.</summary>
	public const int Civilians = 3;

	/// <summary>
	/// Builds the scene; its scripts wake at the next frame, the ones GamePlay calls in its Awake
	/// first, since they are created first.
	/// </summary>
	public static GamePlay Build()
	{
		// Here this only records and logs the name, so the active scene reads GamePlayscene while
		// every object below is built by hand.
		SceneManager.LoadScene("GamePlayscene");
		GameObject mainCamera = Make("Main Camera", null);
		// Camera.main picks the first active camera with this tag, and this one is created before
		// every other camera.
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		Make("SampleAd", null).AddComponent<SampleAd>();
		Make("LevelManger", null).AddComponent<LevelManger>();
		Make("GameResources", null).AddComponent<GameResources>();

		// Prefabs wait under an inactive holder, so only their copies run.
		GameObject prefabs = Make("Prefabs", null);
		prefabs.SetActive(false);
		GameObject fighter = Make("InvectorCivilianAI", prefabs);
		GameObject civilian = Make("Civilian", prefabs);
		// The civilian and police switchers share one fighter template, so a switching male is
		// replaced by a copy named InvectorCivilianAI(Clone).
		civilian.AddComponent<TriggerForPrefabSwitch>().invectorCivilianAI = fighter;
		civilian.AddComponent<AICharacterControl>();
		GameObject police = Make("AIPoliceSwitch", prefabs);
		police.AddComponent<TriggerForPrefabSwitch>().invectorCivilianAI = fighter;
		AIContoller ai = Make("AIContoller", null).AddComponent<AIContoller>();
		ai.humanPrefabs = new List<GameObject> { civilian };
		// With Civilians = 3, the points sit at z = 0, 5 and 10; each spawn picks a point at
		// random, so two civilians can share one.
		ai.spawnPoints = new Transform[Civilians];
		for (int i = 0; i < Civilians; i++)
		{
			ai.spawnPoints[i] = Make("SpawnPoint" + i, null).transform;
			ai.spawnPoints[i].position = new Vector3(0, 0, 5 * i);
		}
		// This equals the number of points, so the first Update clones exactly three civilians and
		// then stops.
		ai.maxHumans = Civilians;

		GamePlay game = Make("GamePlay", null).AddComponent<GamePlay>();
		game.Levels = new List<GameObject>();
		// Level n goes to index n - 1 with its start point at x = 10n, so Level3's start point is
		// (30, 0, 0).
		for (int n = 1; n <= 20; n++)
		{
			GameObject level = Make("Level" + n, null);
			level.SetActive(false);
			Make("StartPointOfPlayer", level).transform.position = new Vector3(10 * n, 0, 0);
			game.Levels.Add(level);
		}
		GameObject cutScene = Make("Level2CutScene", null);
		cutScene.SetActive(false);
		GameObject cutSceneCamera = Make("CutSceneCamera", cutScene);
		// The target stays at the origin, so the camera starts 10 units from it, the radius the
		// cut-scene check expects.
		cutSceneCamera.transform.position = new Vector3(0, 0, -10);
		cutSceneCamera.AddComponent<Camera>();
		cutSceneCamera.AddComponent<LerpCameraInCircle>().target = Make("Target", cutScene);
		game.CutScenes = new List<GameObject> { cutScene };

		// Each player setup sits under its own inactive root, so only the setup GamePlay switches
		// on runs.
		game.invectorRoot = Make("InvectorRoot", null);
		game.invectorRoot.SetActive(false);
		game.invectorPlayer = Make("InvectorPlayer", game.invectorRoot);
		game.invectorPlayer.tag = "Player";
		game.invectorPlayer.AddComponent<Collider>();
		game.invectorChrachter = game.invectorPlayer.AddComponent<vThirdPersonController>();
		// The chained assignment sets both values to 200, so a health of 50 fills the bar to 0.25.
		game.invectorChrachter.currentHealth = game.invectorChrachter.maxHealth = 200;
		game.invectorCamera = Make("InvectorCamera", game.invectorRoot);
		game.invectorCanvas = Controls("InvectorCanvas", game.invectorRoot);
		Make("DriveVehicleInvector", game.invectorRoot);

		game.intenseRoot = Make("IntenseRoot", null);
		game.intenseRoot.SetActive(false);
		game.intensePlayer = Make("IntensePlayer", game.intenseRoot);
		// This is the child the vehicle code hides while the shooter drives.
		Make("HideUnhide", game.intensePlayer);
		game.intensePlayer.AddComponent<Collider>();
		game.intensePlayer.AddComponent<PlayerAtts>();
		game.IntenseHealth = game.intensePlayer.AddComponent<Health>();
		game.IntenseHealth.health = game.IntenseHealth.maxHealth = 200;
		game.intenseCamera = Make("IntenseCamera", game.intenseRoot);
		game.intenseCanvas = Controls("IntenseCanvas", game.intenseRoot);
		Make("DriveVehicleIntense", game.intenseRoot);

		game.driverRoot = Make("DriverRoot", null);
		game.driverRoot.SetActive(false);
		game.driverPlayer = Make("DriverPlayer", game.driverRoot);
		game.driverPlayer.AddComponent<DriveVehicle>();
		game.driverCamera = Make("DriverCamera", game.driverRoot);
		game.driverCamera.AddComponent<VehicleCamera>();
		game.driverCanvas = Controls("DriverCanvas", game.driverRoot);
		// The on-foot player is the default until GamePlay picks a player by level.
		game.player = game.invectorPlayer;

		GameObject gui = Make("GUI", null);
		game.pause = Panel("Pause", gui);
		game.levelup = Panel("LevelUp", gui);
		// Placed under LevelUp, so ScoreSparker runs only while the level-up panel shows; its Text
		// holds the counted coins.
		GameObject coins = Make("Coins", game.levelup);
		coins.AddComponent<Text>();
		coins.AddComponent<ScoreSparker>();
		game.levelfailed = Panel("LevelFailed", gui);
		game.exit = Panel("Exit", gui);
		game.rateus = Panel("RateUs", gui);
		game.missionSatement = Panel("MissionStatement", gui);
		GameObject hud = Make("HUD", gui);
		// mainPanel is the HUD part that stays hidden while a cut scene plays.
		hud.AddComponent<cutsceneDetector>().mainPanel = Make("MainPanel", hud);
		game.healthBar = Make("HealthBar", gui).AddComponent<Image>();
		game.mapScript = Make("MiniMap", gui).AddComponent<bl_MiniMap>();

		// PlayClipAtPoint logs only a clip's name, so that name is how each sound shows up in the
		// log.
		game.click = new AudioClip { name = "Click", length = 0.2f };
		game.ScoreSound = new AudioClip { name = "Score", length = 0.5f };
		game.PunchSound = new AudioClip { name = "Punch", length = 0.3f };
		game.deathsoundgetter = new AudioClip { name = "Death", length = 1 };
		game.Rpg = Make("Rpg", prefabs);
		game.policeSwitch_3_1 = police;
		game.policeSwitch_3_2 = Make("policeIntense", prefabs);
		// Levels[k] is level k + 1, so this enemy belongs to Level4, and finishPoint_5_1 below
		// belongs to Level5.
		game.Enemy_4_1 = Make("Enemy_4_1", game.Levels[3]);
		game.Enemy_9_1 = Make("vEnemyAI", game.Levels[8]);
		game.finishPoint_5_1 = FinishPoint(game.Levels[4], game.mapScript);
		game.finishPoint_9_1 = FinishPoint(game.Levels[8], game.mapScript);
		game.finishPoint_14_1 = FinishPoint(game.Levels[13], game.mapScript);
		game.finishPoint_15_1 = FinishPoint(game.Levels[14], game.mapScript);
		return game;
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject gameObject = new GameObject(name);
		// Object's bool conversion treats null and destroyed parents alike, so the object is left
		// at the root.
		if (parent)
			gameObject.transform.SetParent(parent.transform);
		return gameObject;
	}

	/// <summary>A player's controls, off until the mission statement's Next.</summary>
	static Canvas Controls(string name, GameObject root)
	{
		Canvas canvas = Make(name, root).AddComponent<Canvas>();
		canvas.enabled = false;
		return canvas;
	}

	static GameObject Panel(string name, GameObject gui)
	{
		GameObject panel = Make(name, gui);
		panel.SetActive(false);
		return panel;
	}

	/// <summary>Hidden until GamePlay shows it, with its icon on the minimap.</summary>
	static GameObject FinishPoint(GameObject level, bl_MiniMap map)
	{
		GameObject point = Panel("FinishPoint", level);
		point.AddComponent<FinishPointDestination>();
		// The icon is named per level, for example Level5FinishIcon, and is parented to the
		// minimap object, so it lives outside the level.
		GameObject icon = Make(level.name + "FinishIcon", map.gameObject);
		icon.AddComponent<bl_IconItem>();
		// Graphic links the point to its icon, so the icon can be removed when the point is
		// reached.
		point.AddComponent<bl_MiniMapItem>().Graphic = icon;
		return point;
	}
}
