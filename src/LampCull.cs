/*
 * Keeps the projector off until this object's renderer becomes visible, then toggles it with
 * visibility.
 */
using UnityEngine;

public class LampCull : MonoBehaviour
{
	public Projector light;

	private void Start()
	{
		light.enabled = false;
	}

	private void OnBecameInvisible()
	{
		light.enabled = false;
	}

	private void OnBecameVisible()
	{
		light.enabled = true;
	}
}
