// Stand-in for the vehicle package: its camera's target, the static driving flag, and the driver's
// marker component.
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
	public Transform target;
}

public class GameControl : MonoBehaviour
{
	public static bool driving;
}

public class DriveVehicle : MonoBehaviour
{
}
