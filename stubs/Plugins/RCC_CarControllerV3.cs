// Replacement for Realistic Car Controller's RCC_CarControllerV3: the car's settings only; it does not drive (the host moves the car).
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
	public bool inbraking;
	public float steerInput;
	public float steerAngle;
	public float maxspeed;

	public Rigidbody Rigidbody { get { return GetComponent<Rigidbody>(); } }
}
