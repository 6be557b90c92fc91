using UnityEngine;

/// <summary>
/// Sits on a finish point. reached is static; GamePlay clears it once it has handled it.
/// </summary>
public class FinishPointDestination : MonoBehaviour {
	public static bool reached;

	void OnTriggerEnter(Collider col){
		if (col.tag == "Player")
			reached = true;
	}
}
