/*
 * Exercises the scripts through the host: each test builds objects, runs frames with Host.Frame,
 * and checks objects, saved values and logged lines. xUnit creates a fresh JobTests for each test,
 * so the constructor's Host.Reset starts each one with no objects, no saved values, no log and a
 * time scale of 1. Time passes only as frames of Host.FrameTime, so a delay is pinned by checking
 * just before and just after it, for example at 1.9 seconds and then 0.2 seconds more around a
 * 2-second wait. Static fields that Reset does not touch, such as GameControl.driving, are set by
 * the test that needs them.
 */
using System.Collections.Generic;
using IntenseTPS;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One or more tests for each job the scripts do.</summary>
public class JobTests
{
	public JobTests()
	{
		Host.Reset();
	}

	/// <summary>Builds the game scene on the saved level and runs its first frame.</summary>
	static GamePlay Play(int level)
	{
		// The level is saved before Build so GamePlay reads it when it wakes on the first frame.
		PlayerPrefs.SetInt("CurrentLevel", level);
		GamePlay game = GamePlayScene.Build();
		Host.Frame();
		return game;
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame();
	}

	static void Seconds(float seconds)
	{
		// The time is truncated to whole frames: 2 seconds is 100 frames of 0.02.
		Frames((int)(seconds / Host.FrameTime));
	}

	static Vector3 StartPoint(GamePlay game, int level)
	{
		return game.Levels[level - 1].transform.Find("StartPointOfPlayer").position;
	}

	static Collider Stranger()
	{
		// Its object keeps the default tag Untagged, so checks for the Player tag ignore it.
		return new GameObject("Car").AddComponent<Collider>();
	}

	[Fact]
	public void LevelStart_NoSavedLevel_PlaysLevelOneOnFoot()
	{
		GamePlay game = GamePlayScene.Build();
		Host.Frame();

		// With nothing saved, level 1 is chosen and written back.
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.True(game.Levels[0].activeSelf && game.missionSatement.activeSelf);
		Assert.Same(game.invectorPlayer, game.player);
		Assert.Equal(StartPoint(game, 1), game.invectorPlayer.transform.position);
		Assert.Same(game.player, game.mapScript.m_Target);
	}

	[Fact]
	public void LevelStart_LevelThree_ShooterAmongPoliceThatDoNotSwitch()
	{
		GamePlay game = Play(3);

		Assert.Same(game.intensePlayer, game.player);
		Assert.Equal(StartPoint(game, 3), game.intensePlayer.transform.position);
		Assert.Same(game.player, game.mapScript.m_Target);
		// At level 3 the spawned humans are police switchers with switching off, not civilians.
		Assert.Equal(GamePlayScene.Civilians, AIContoller.manager.currentHumans);
		Assert.Null(GameObject.Find("Civilian(Clone)"));
		Assert.False(GameObject.Find("AIPoliceSwitch(Clone)").GetComponent<TriggerForPrefabSwitch>().enabled);
	}

	[Fact]
	public void LevelStart_CustomLevelWins_LevelTenArmsTheShooter()
	{
		PlayerPrefs.SetInt("CurrentLevel", 4);
		GamePlay game = GamePlayScene.Build();
		// These are set between Build and the first frame so GamePlay sees them when it wakes; the
		// custom level 10 wins over the saved 4.
		game.UseCustomLevel = true;
		game.currentLevel = 10;
		Host.Frame();

		Assert.Equal(10, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.True(game.Levels[9].activeSelf);
		Assert.False(game.Levels[3].activeSelf);
		Assert.Contains(game.Rpg, game.intensePlayer.GetComponent<PlayerAtts>().weapons);
	}

	[Fact]
	public void LevelStart_WithoutStartPoint_PlacesNobody()
	{
		GamePlay game = GamePlayScene.Build();
		// Destroy takes effect at once here, so the level has no start point when GamePlay first
		// looks for it.
		Object.Destroy(game.Levels[0].transform.Find("StartPointOfPlayer").gameObject);
		Host.Frame();

		Assert.Contains("Start point Not Found in Level", Host.Log);
		Assert.False(game.invectorRoot.activeSelf || game.intenseRoot.activeSelf);
		Assert.Null(game.mapScript.m_Target);
	}

	[Fact]
	public void CutScene_CameraCirclesTarget_ThenLevelLoadsWhenItEnds()
	{
		GamePlay game = Play(2);
		GameObject cutScene = game.CutScenes[0];
		GameObject mainPanel = ((cutsceneDetector)Object.FindObjectOfType(typeof(cutsceneDetector))).mainPanel;
		Transform camera = cutScene.transform.Find("CutSceneCamera");
		Vector3 start = camera.position;
		// This runs 100 frames of the cut scene while level 2 is still hidden.
		Seconds(2);

		Assert.True(cutScene.activeSelf);
		Assert.False(game.Levels[1].activeSelf || game.missionSatement.activeSelf || mainPanel.activeSelf);
		// Moved sideways round the target: still 10 away, and facing it.
		Vector3 toTarget = cutScene.transform.Find("Target").position - camera.position;
		Assert.True((camera.position - start).magnitude > 3);
		// Precision 1 compares to one decimal place, so the camera has kept its radius of 10.
		Assert.Equal(10, toTarget.magnitude, 1);
		// The camera's forward axis must match the unit vector toward the target within 0.001.
		Assert.True((camera.rotation * Vector3.forward - toTarget * (1 / toTarget.magnitude)).magnitude < 0.001f);

		// Destroying the cut-scene object is what ends the cut scene; the next frame brings the
		// level up.
		Object.Destroy(cutScene);
		Host.Frame();
		Assert.True(game.Levels[1].activeSelf && game.missionSatement.activeSelf && mainPanel.activeSelf);
		Assert.Equal(StartPoint(game, 2), game.invectorPlayer.transform.position);
	}

	[Fact]
	public void MissionStatementNext_HidesItAndTurnsOnThePlayersControls()
	{
		GamePlay game = Play(1);
		game.missionstatementNext();

		Assert.Equal("PlayClipAtPoint Click", Host.Log[^1]);
		Assert.False(game.missionSatement.activeSelf);
		Assert.True(game.invectorCanvas.enabled);
	}

	[Fact]
	public void Kills_OnlyTheLevelsDeathTypeAndNamesCount_OddLevelAsksForRating()
	{
		PlayerPrefs.SetInt("coins", 50);
		GamePlay game = Play(3);
		game.missionstatementNext();
		// At level 3 only fire deaths of AIPoliceSwitch(Clone) or policeIntense(Clone) count, so
		// two of these four calls count.
		GamePlay.increaseEnemyKilledCount(DeathType.melee, "AIPoliceSwitch(Clone)");
		GamePlay.increaseEnemyKilledCount(DeathType.fire, "Civilian(Clone)");
		GamePlay.increaseEnemyKilledCount(DeathType.fire, "AIPoliceSwitch(Clone)");
		GamePlay.increaseEnemyKilledCount(DeathType.fire, "policeIntense(Clone)");
		Assert.Equal(2, game.EnemyKilledCount);

		// This is the third counted kill, which completes the level; rate-us follows about 2
		// seconds later.
		GamePlay.increaseEnemyKilledCount(DeathType.fire, "AIPoliceSwitch(Clone)");
		Seconds(1.9f);
		Assert.False(game.rateus.activeSelf);
		Seconds(0.2f);
		// The 50 saved coins grow by 200 on completion.
		Assert.Equal(250, PlayerPrefs.GetInt("coins"));
		Assert.False(game.intenseCanvas.enabled);
		Assert.True(game.rateus.activeSelf);
		// Level 3 is odd, so rate-us shows first and Later opens the level-up panel.
		Assert.False(game.levelup.activeSelf);
		game.Later();
		Assert.True(game.levelup.activeSelf);
	}

	[Fact]
	public void Kills_TwoInOneFrame_StillCompleteTheLevel()
	{
		GamePlay game = Play(10);
		// Both kills land before any frame runs, and the level-up panel still appears.
		GamePlay.increaseEnemyKilledCount(DeathType.Explode, "EnemyIntense");
		GamePlay.increaseEnemyKilledCount(DeathType.Explode, "EnemyIntense");
		Seconds(2.1f);
		Assert.True(game.levelup.activeSelf);
	}

	[Fact]
	public void FinishPoint_AppearsAfterTheKills_PlayerEnteringItCompletesTheLevel()
	{
		GamePlay game = Play(5);
		GameObject finish = game.finishPoint_5_1;
		GameObject icon = finish.GetComponent<bl_MiniMapItem>().Graphic;
		for (int i = 0; i < 3; i++)
			GamePlay.increaseEnemyKilledCount(DeathType.fire, "EnemyIntense");
		// The finish point shows about 3 seconds after the third kill.
		Seconds(2.9f);
		Assert.False(finish.activeSelf);
		Seconds(0.2f);
		Assert.True(finish.activeSelf);

		// This collider is untagged, so reached stays false and the point stays up.
		finish.SendMessage("OnTriggerEnter", Stranger());
		Host.Frame();
		Assert.True(finish.activeSelf);
		finish.SendMessage("OnTriggerEnter", game.player.GetComponent<Collider>());
		Host.Frame();
		Assert.False(finish.activeSelf);
		// Object's == operator makes the destroyed icon equal null.
		Assert.True(icon == null);
		Seconds(2.1f);
		Assert.True(game.rateus.activeSelf);
	}

	[Fact]
	public void FinishPoint_LevelFifteen_AppearsOnceTheVehicleCameraIsOn()
	{
		GamePlay game = Play(15);
		// While the player is on foot the finish point does not appear; it shows about 3 seconds
		// after getting in the car.
		Seconds(4);
		Assert.False(game.finishPoint_15_1.activeSelf);
		game.GetInCar();
		Seconds(3.1f);
		Assert.True(game.finishPoint_15_1.activeSelf);
	}

	[Fact]
	public void LevelSix_CompletesWhileTheVehicleCameraFollowsThePoliceCar()
	{
		GamePlay game = Play(6);
		VehicleCamera vehicleCamera = game.driverCamera.GetComponent<VehicleCamera>();
		// Instantiate names the copy Taxi(Clone); only a PoliceCar target lets level 6 complete.
		vehicleCamera.target = Object.Instantiate(new GameObject("Taxi")).transform;
		game.GetInCar();
		Seconds(3);
		Assert.False(game.levelcompleted);

		vehicleCamera.target = Object.Instantiate(new GameObject("PoliceCar")).transform;
		Seconds(2.1f);
		Assert.True(game.levelup.activeSelf);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(5)]
	public void Health_BarShowsTheCurrentPlayersFraction_LevelFailsAtZero(int level)
	{
		GamePlay game = Play(level);
		// Level 1 plays on foot and level 5 as the shooter; both have a maximum health of 200, so
		// 50 gives a fill of 0.25.
		bool shooter = game.player == game.intensePlayer;
		if (shooter) game.IntenseHealth.health = 50; else game.invectorChrachter.currentHealth = 50;
		Host.Frame();
		Assert.Equal(0.25f, game.healthBar.fillAmount);

		if (shooter) game.IntenseHealth.health = 0; else game.invectorChrachter.currentHealth = 0;
		Host.Frame();
		// At zero health the bar hides at once, and the failed panel follows about 2 seconds
		// later.
		Assert.False(game.healthBar.gameObject.activeSelf);
		Seconds(1.9f);
		Assert.False(game.levelfailed.activeSelf);
		Seconds(0.2f);
		Assert.True(game.levelfailed.activeSelf);
	}

	[Fact]
	public void Pause_HoldsAPendingCompletion_ResumeLetsItGoOn()
	{
		GamePlay game = Play(1);
		game.missionstatementNext();
		GamePlay.increaseEnemyKilledCount(DeathType.melee, "vEnemyAI");
		Host.Frame();
		game.Pause();
		Assert.True(game.pause.activeSelf);
		Assert.False(game.invectorCanvas.enabled);
		// With a time scale of 0, deltaTime is 0, so a pending WaitForSeconds does not count down
		// during the next 150 frames.
		Assert.Equal(0, Time.timeScale);
		Seconds(3);
		Assert.False(game.levelup.activeSelf);

		game.Resume();
		Assert.False(game.pause.activeSelf);
		Assert.True(game.invectorCanvas.enabled);
		Assert.Equal(1, Time.timeScale);
		Seconds(2.1f);
		Assert.True(game.levelup.activeSelf);
	}

	[Fact]
	public void LevelUpNext_OnTheLastLevel_KeepsTheLevelAndLoads()
	{
		GamePlay game = Play(20);
		game.levelUpNext();

		Assert.Contains("SampleAd: ShowAds 0", Host.Log);
		// Level 20 is the last of the twenty levels, so CurrentLevel does not move on to 21.
		Assert.Equal(20, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.False(PlayerPrefs.HasKey("Level19Stars") || PlayerPrefs.HasKey("Level20Stars"));
		Assert.Equal(1, PlayerPrefs.GetInt("NextLevel"));
		Assert.Equal("Loading", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Loading_WithoutTheNextLevelFlag_OpensTheGameScene()
	{
		// No NextLevel is saved, so loading goes to the game scene.
		new GameObject("Loading").AddComponent<loading>();
		Host.Frame();
		Assert.Equal("GamePlayscene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Buttons_OpenTheirScenesAndPages_AndHideTheirPanels()
	{
		GamePlay game = Play(1);
		game.restart();
		// restart logs the ad, the click and the scene load, in that order.
		Assert.Equal(new[] { "SampleAd: ShowAds 0", "PlayClipAtPoint Click", "LoadScene GamePlayscene" }, Host.Log.GetRange(Host.Log.Count - 3, 3));
		game.Home();
		Assert.Equal("LoadScene MAINMENU", Host.Log[^1]);
		game.levelfailed.SetActive(true);
		game.RateUs();
		Assert.StartsWith("OpenURL https://", Host.Log[^1]);
		Assert.False(game.levelfailed.activeSelf);
		game.rateus.SetActive(true);
		game.Now();
		Assert.StartsWith("OpenURL https://", Host.Log[^1]);
		Assert.False(game.rateus.activeSelf);
		game.Yes();
		Assert.Equal("Quit", Host.Log[^1]);
		game.exit.SetActive(true);
		game.No();
		Assert.False(game.exit.activeSelf);
	}

	[Fact]
	public void Vehicles_ShooterHidesWhileDriving_AndComesBackAtTheCar()
	{
		// Reset does not clear this static flag, so it is set here.
		GameControl.driving = false;
		GamePlay game = Play(3);
		game.GetInCar();
		Assert.True(GameControl.driving);
		// While driving, the shooter is retagged fake so that Player-tag checks skip it.
		Assert.Equal("fake", game.intensePlayer.tag);
		Assert.False(game.intensePlayer.GetComponent<Collider>().enabled);
		Assert.False(game.intensePlayer.transform.Find("HideUnhide").gameObject.activeSelf);
		Assert.Same(game.driverPlayer, game.player);
		Assert.Equal(StartPoint(game, 3), game.driverPlayer.transform.position);
		Assert.True(game.driverCanvas.enabled);

		game.driverPlayer.transform.position = new Vector3(1, 2, 3);
		game.getOutOfCar();
		Assert.Same(game.intensePlayer, game.player);
		// The player reappears where the car stopped.
		Assert.Equal(new Vector3(1, 2, 3), game.intensePlayer.transform.position);
		Assert.Equal("Player", game.intensePlayer.tag);
		Assert.True(game.intensePlayer.GetComponent<Collider>().enabled);
		Assert.False(game.driverRoot.activeSelf);
		Assert.True(game.intenseCanvas.enabled);
	}

	[Fact]
	public void Vehicles_OnFootPlayerComesBackAtTheCar()
	{
		GamePlay game = Play(1);
		game.GetInCar();
		Assert.False(game.invectorPlayer.activeInHierarchy);

		game.driverPlayer.transform.position = new Vector3(1, 2, 3);
		game.getOutOfCar();
		Assert.Same(game.invectorPlayer, game.player);
		Assert.True(game.invectorPlayer.activeInHierarchy);
		Assert.Equal(new Vector3(1, 2, 3), game.invectorPlayer.transform.position);
	}

	[Fact]
	public void ScoreSparker_CountsTheCoinsOutADigitAtATime()
	{
		// The level's 200 on top of 105 gives 305, revealed from the left as 3, 30, 305, with one
		// score sound for each step.
		PlayerPrefs.SetInt("coins", 105);
		GamePlay game = Play(1);
		GamePlay.increaseEnemyKilledCount(DeathType.melee, "vEnemyAI");
		Text label = game.levelup.transform.Find("Coins").GetComponent<Text>();
		List<string> shown = new List<string>();
		// The 1000-frame cap ends the loop if the counting never completes.
		for (int frame = 0; frame < 1000 && !GameResources.Resources.ScoreUpdateCompleted; frame++)
		{
			Host.Frame();
			// Only changes of the text are recorded.
			if (label.text != (shown.Count == 0 ? "" : shown[^1]))
				shown.Add(label.text);
		}

		Assert.Equal(new[] { "3", "30", "305" }, shown);
		Assert.Equal(3, Host.Log.FindAll(line => line == "PlayClipAtPoint Score").Count);
		Assert.True(GameResources.Resources.ScoreUpdateCompleted);
	}

	[Fact]
	public void ScoreSparker_NoCoins_ShowsZeroAndFinishesAtOnce()
	{
		GamePlay game = Play(1);
		// This shows the panel directly, with no coins saved.
		game.levelup.SetActive(true);
		Host.Frame();

		Assert.Equal("0", game.levelup.transform.Find("Coins").GetComponent<Text>().text);
		Assert.True(GameResources.Resources.ScoreUpdateCompleted);
		Assert.DoesNotContain("PlayClipAtPoint Score", Host.Log);
	}

	[Fact]
	public void StartAppBackPlugin_LoadsTheAd_EscapeQuits()
	{
		new GameObject("StartApp").AddComponent<StartAppBackPlugin>();
		// Awake and Start run on the first of these frames, so loadAd is logged by now.
		Frames(2);
		Assert.Contains("StartApp: loadAd", Host.Log);
		Assert.DoesNotContain("Quit", Host.Log);

		// Escape counts as released during the next frame; onBackPressed returns false, so Quit
		// follows.
		Host.ReleaseKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(new[] { "StartApp: onBackPressed StartApp", "Quit" }, Host.Log.GetRange(Host.Log.Count - 2, 2));
	}

	[Fact]
	public void TriggerForPrefabSwitch_PlayerStaying15Frames_ReplacesAMaleWithTheFighter()
	{
		GamePlay game = Play(1);
		GameObject male = GameObject.Find("Civilian(Clone)");
		Vector3 place = male.transform.position;
		Collider player = game.player.GetComponent<Collider>();
		// A collider without the Player tag starts no count.
		male.SendMessage("OnTriggerEnter", Stranger());
		Frames(20);
		male.SendMessage("OnTriggerEnter", player);
		Frames(10);
		// Leaving after 10 frames resets the count, so the 14 frames after re-entering still fall
		// one short.
		male.SendMessage("OnTriggerExit", player);
		male.SendMessage("OnTriggerEnter", player);
		Frames(14);
		Assert.True(male);

		Host.Frame();
		// The 15th frame replaces him, and the fighter copy takes his position.
		Assert.False(male);
		Assert.Equal(place, GameObject.Find("InvectorCivilianAI(Clone)").transform.position);
		// There is one fewer because the replaced male is no longer counted and no replacement has
		// spawned by this check.
		Assert.Equal(GamePlayScene.Civilians - 1, AIContoller.manager.currentHumans);
	}

	[Fact]
	public void TriggerForPrefabSwitch_PlayerStaying15Frames_MakesAFemaleRun()
	{
		GamePlay game = Play(1);
		GameObject female = GameObject.Find("Civilian(Clone)");
		female.GetComponent<TriggerForPrefabSwitch>().gender = Gender.Female;
		female.SendMessage("OnTriggerEnter", game.player.GetComponent<Collider>());
		Frames(15);

		Assert.True(female);
		// A female is kept and speeds up to 4 instead of being replaced.
		Assert.Equal(4, female.GetComponent<AICharacterControl>().speedOfAI);
	}

	[Fact]
	public void AIContoller_SpawnsUpToItsMostAtSpawnPoints_PrefabsCanBeAddedOrReplaced()
	{
		GamePlay game = Play(1);
		// After another frame the count still stays at three.
		Host.Frame();
		AIContoller ai = AIContoller.manager;
		GameObject civilian = GameObject.Find("Civilian(Clone)");
		Assert.Equal(GamePlayScene.Civilians, ai.currentHumans);
		Assert.Contains(ai.spawnPoints, point => point.position.Equals(civilian.transform.position));
		Assert.True(civilian.GetComponent<TriggerForPrefabSwitch>().enabled);

		GameObject prefab = ai.humanPrefabs[0];
		// With true the prefab is appended to the list; with false the list is cleared first.
		AIContoller.addHumanToPrefabs(game.policeSwitch_3_2, true);
		Assert.Equal(new[] { prefab, game.policeSwitch_3_2 }, ai.humanPrefabs);
		AIContoller.addHumanToPrefabs(game.policeSwitch_3_1, false);
		Assert.Equal(new[] { game.policeSwitch_3_1 }, ai.humanPrefabs);
	}
}
