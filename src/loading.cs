/*
 * Goes to LevelSelection once when the NextLevel flag is 1, clearing it; otherwise loads
 * GamePlayscene.
 */
using UnityEngine;

public class loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("NextLevel") == 1) {
			PlayerPrefs.SetInt ("NextLevel",0);
			Application.LoadLevel ("LevelSelection");
		} else {
			Application.LoadLevel ("GamePlayscene");
		}
	}

}
