using UnityEngine;

public class LerpCameraInCircle : MonoBehaviour {
	public static LerpCameraInCircle CutScenecamera;
	public GameObject target;
	public int MoveSpeed = 2;
	// Use this for initialization
	void Start () {
		CutScenecamera = this;
	}
	
	// Update is called once per frame
	void Update () {
		// Sideways drift plus LookAt every frame makes the camera orbit the target.
		transform.Translate (Vector3.right * Time.deltaTime*MoveSpeed);
		transform.LookAt (target.transform);
	}
}
