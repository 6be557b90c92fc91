using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the streets populated with civilians, reached through the static field manager.
/// </summary>
public class AIContoller : MonoBehaviour {
	public static AIContoller manager;
	public List<GameObject> humanPrefabs;
	public Transform[] spawnPoints;
	public int maxHumans = 10;
	[HideInInspector]
	public int currentHumans;
	private bool aiSwitching = true;

	void Awake () {
		manager = this;
	}

	// Update is called once per frame
	void Update () {
		while (currentHumans < maxHumans) {
			Transform spawnPoint = spawnPoints [Random.Range (0, spawnPoints.Length)];
			GameObject human = Instantiate (humanPrefabs [Random.Range (0, humanPrefabs.Count)]);
			human.transform.position = spawnPoint.position;
			human.transform.rotation = spawnPoint.rotation;
			// A civilian spawned while switching is off never turns into another prefab.
			TriggerForPrefabSwitch trigger = human.GetComponent<TriggerForPrefabSwitch> ();
			if (!aiSwitching && trigger)
				trigger.enabled = false;
			currentHumans++;
		}
	}

	public void changeAiSwitching () {
		aiSwitching = !aiSwitching;
	}

	/// <summary>
	/// With keepOthers false, human becomes the only prefab spawned.
	/// </summary>
	public static void addHumanToPrefabs (GameObject human, bool keepOthers) {
		if (!keepOthers)
			manager.humanPrefabs.Clear ();
		manager.humanPrefabs.Add (human);
	}
}
