using UnityEngine;

/// <summary>
/// Points toward lookTarget on the ground plane: the open stop, or a free-mode Ring.
/// </summary>
public class MissionArrow : MonoBehaviour
{
	public Transform lookTarget;

	void LateUpdate ()
	{
		// A destroyed target (a finished stop, an eaten Ring) compares equal to null.
		if (lookTarget == null) {
			return;
		}
		Vector3 direction = lookTarget.position - transform.position;
		direction.y = 0;
		// A zero direction leaves the rotation as it is.
		transform.forward = direction;
	}
}
