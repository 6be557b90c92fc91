using UnityEngine;

public class cutsceneDetector : MonoBehaviour {

	public GameObject mainPanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Set every frame, so the panel follows the cutscene flag both ways.
		mainPanel.SetActive (!GamePlay.gameplay.cutSceneIsPlaying);
	}
}
