using UnityEngine;

/// <summary>
/// Records the stars of finished levels, reached through the static field ins.
/// </summary>
public class LevelManger : MonoBehaviour {
	public static LevelManger ins;

	void Awake () {
		ins = this;
	}

	/// <summary>
	/// levelUpNext has already moved currentLevel on, so the finished level is the one before it.
	/// </summary>
	public void LevelCompleted (int stars) {
		PlayerPrefs.SetInt ("Level" + (GamePlay.gameplay.currentLevel - 1) + "Stars", stars);
	}
}
