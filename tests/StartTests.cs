/*
 * Plays level one once from a reset Host, then checks the logged completion, the saved coins,
 * level and stars, the level-up coin label, and the scene left active.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	public StartTests()
	{
		// xUnit builds a new instance for each test, so every test starts from reset Host state.
		Host.Reset();
	}

	[Fact]
	public void LevelOneRunReachesLevelUpWithCoinsAndEndsInLevelSelection()
	{
		Program.PlayLevelOne();

		Assert.Contains("GamePlay.LevelCompleted", Host.Log);
		Assert.Equal(200, PlayerPrefs.GetInt("coins"));
		Assert.Equal("200", GamePlay.gameplay.levelup.transform.Find("Coins").GetComponent<Text>().text);
		// Finishing level one moves the saved current level on to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("Level1Stars"));
		Assert.Equal(0, PlayerPrefs.GetInt("NextLevel"));
		Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
	}
}
