using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
	// Use this for initializatio
	void Start ()
	{
		StartApp.StartAppWrapper.loadAd ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Quits only when the ad plugin did not handle the back press.
			if(!StartApp.StartAppWrapper.onBackPressed (gameObject.name)) {
				exit ();
			}
		}
	}

	private void exit() {
		Application.Quit ();
	}
}
