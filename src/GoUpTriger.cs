/*
 * Pressing V or C fades the screen and turns the VehicleController on car on or off. It then posts
 * RideCar or UnRideCar with this component under the RideCar key. havePeople records trigger enter
 * and exit.
 */
using UnityEngine;
using System.Collections;

public class GoUpTriger : MonoBehaviour
{
	public GameObject car;

	public bool havePeople;

	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.V))
		{
			FadeEffect.DoFade(1f, base.gameObject, "DoRide");
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Ride");
		}
		if (Input.GetKeyDown(KeyCode.C))
		{
			FadeEffect.DoFade(1f, base.gameObject, "DoUnRide");
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Ride");
		}
	}

	private void DoUnRide()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("RideCar", this);
		// Disables the car before posting, whereas DoRide enables it first.
		car.GetComponent<VehicleController>().isCanUse = false;
		NotificationCenter.DefaultCenter.PostNotification(this, "UnRideCar", hashtable);
	}

	private void DoRide()
	{
		car.GetComponent<VehicleController>().isCanUse = true;
		Hashtable hashtable = new Hashtable();
		hashtable.Add("RideCar", this);
		NotificationCenter.DefaultCenter.PostNotification(this, "RideCar", hashtable);
	}

	private void OnTriggerEnter(Collider other)
	{
		havePeople = true;
	}

	private void OnTriggerExit(Collider other)
	{
		havePeople = false;
	}
}
