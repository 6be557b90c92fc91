// The start: plays level 1 of the game scene as the engine would, then the Loading scene. The
// stand-in writes each effect and print to the console as it happens.
using UnityEngine;
using UnityEngine.SceneManagement;
using StandIn;

public static class Program
{
	public static void Main()
	{
		PlayLevelOne();
		System.Console.WriteLine("Ends in scene " + SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// From a new game: Next on the mission statement, one melee kill, the level-up panel with its
	/// coins counted out, Next, then a frame of the Loading scene.
	/// </summary>
	public static void PlayLevelOne()
	{
		GamePlay game = GamePlayScene.Build();
		Host.Frame();
		game.missionstatementNext();
		// Reported as an enemy's death reports it.
		GamePlay.increaseEnemyKilledCount(DeathType.melee, "vEnemyAI");
		for (int frame = 0; frame < 5000 && !(game.levelup.activeSelf && GameResources.Resources.ScoreUpdateCompleted); frame++)
			Host.Frame();
		game.levelUpNext();
		new GameObject("Loading").AddComponent<loading>();
		Host.Frame();
	}
}
