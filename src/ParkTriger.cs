/*
 * Counts how many colliders named "ParkCube" are currently inside this trigger, and keeps the one
 * that entered most recently.
 */
using UnityEngine;

public class ParkTriger : MonoBehaviour
{
	public int hitCount;
    public Transform target;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount++;
			target = other.transform;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount--;
            // Any exit clears target, even when another ParkCube is still inside.
            target = null;
        }
    }
}
