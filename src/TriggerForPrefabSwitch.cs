/*
 * While the player stays inside this trigger a counter rises, and it resets on exit. On reaching
 * 1, a male is swapped for the civilian AI prefab at the same pose, and a female's AI speed
 * becomes 4.
 */
using UnityEngine;

public class TriggerForPrefabSwitch : MonoBehaviour {

	public GameObject invectorCivilianAI;
	private float counter;
	private bool trigger;

	public Gender gender;

	void OnTriggerEnter(Collider col){
		if (col.tag == "Player")
			trigger = true;
	}

	void OnTriggerExit(Collider col){
		if (col.tag == "Player") {
			trigger = false;
			counter = 0;
		}
	}

	void SwitchMale(){
		var civilian = Instantiate(invectorCivilianAI);
		civilian.transform.position = this.transform.position;
		civilian.transform.rotation = this.transform.rotation;
		AIContoller.manager.currentHumans--;
		Destroy (this.gameObject);
	}
	// Update is called once per frame
	void Update () {
		// Steps per frame, not per second: 15 frames give 1.05, passing 1.
		if (trigger)
			counter += 0.07f;

		if (counter >= 1) {
			trigger = false;
			counter = 0;
			if (gender == Gender.Male) {
				SwitchMale ();
			}

			if (gender == Gender.Female) {
				GetComponent<AICharacterControl> ().speedOfAI = 4;
			}
			
		}
	}
}
