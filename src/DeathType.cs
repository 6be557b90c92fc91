/// <summary>
/// How an enemy died, passed with its name to GamePlay.increaseEnemyKilledCount.
/// </summary>
public enum DeathType { melee, accident, fire, Explode }
