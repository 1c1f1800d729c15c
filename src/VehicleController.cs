using UnityEngine;

public class VehicleController : MonoBehaviour {
	// Whether the player is in the car and may drive it.
	public bool isCanUse = true;
}
