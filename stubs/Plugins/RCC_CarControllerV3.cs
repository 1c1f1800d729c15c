// Replacement for Realistic Car Controller's RCC_CarControllerV3: drives the car plainly from input (no mass, collisions or wheels).
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
	public bool inbraking;
	public float steerInput;
	public float steerAngle;
	public float maxspeed; // km/h

	const float acceleration = 15f, brake = 15f, rolling = 3f; // m/s per second
	const float steerRate = 2f; // degrees a second for each degree of steerAngle, at full lock and speed

	public Rigidbody Rigidbody { get { return GetComponent<Rigidbody>(); } }

	// Vertical drives the speed along the car's forward toward axis x maxspeed, Jump brakes,
	// Horizontal turns the moving car; without control or input it rolls to a stop.
	void Update()
	{
		float throttle = canControl ? CrossPlatformInputManager.GetAxis("Vertical") : 0f;
		steerInput = canControl ? CrossPlatformInputManager.GetAxis("Horizontal") : 0f;
		inbraking = canControl && CrossPlatformInputManager.GetButton("Jump");
		float speed = Vector3.Dot(Rigidbody.velocity, transform.forward);
		float target = inbraking ? 0f : throttle * maxspeed / 3.6f;
		float rate = inbraking ? brake : throttle != 0 ? acceleration : rolling;
		speed = Mathf.MoveTowards(speed, target, rate * Time.deltaTime);
		transform.Rotate(0, steerInput * steerAngle * steerRate * Mathf.Clamp(speed / 5f, -1f, 1f) * Time.deltaTime, 0);
		Rigidbody.velocity = transform.forward * speed;
		transform.position += Rigidbody.velocity * Time.deltaTime;
	}
}
