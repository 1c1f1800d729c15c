/*
 * A one-time trigger checkpoint: if useArrow is set, it points the mission arrow at itself on
 * start. The first collider whose root is tagged Player makes it spawn an effect, record that
 * root, notify the game rule singleton and play a sound, and then it disables and destroys itself.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class Ring : MonoBehaviour
{
	//-------------------- Unity Events ---------------------------
	private void Start()
	{
		if (useArrow)
		{
			CarParkGameRule.instanse.missionArrow.lookTarget = transform;
		}
	}

	public GameObject eatEffect;
	public GameObject playerObj;
	public string eatSound = "Checkpoint";
	public string EnterSendMassage = "EnterMessage";
	public bool useArrow = true;
	public bool useRotate = false;

	private bool doOnce = true;

	public void OnTriggerEnter(Collider other)
	{
		if (other.transform.root.tag == "Player")
		{
			// Destroy takes effect only at the end of the frame, so this flag stops further
			// colliders on the same car from triggering the checkpoint again.
			if (doOnce)
			{	
				doOnce = false;
				Instantiate(eatEffect, transform.position, transform.rotation);
				playerObj = other.transform.root.gameObject;
				SendEnterMessage();

				MasterAudio.PlaySound(eatSound);
				gameObject.SetActive(false);
				Destroy(gameObject);
			}
		}
	}

	public void SendEnterMessage()
	{
		CarParkGameRule.instanse.OnFreeModeCheckPointEnter();
	}
}
