using UnityEngine;

public class CameraRotate: MonoBehaviour
{
	public float speed = 10f;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Yaw at speed degrees per second, independent of frame rate.
		transform.Rotate (0, speed * Time.deltaTime, 0);
	}
}
