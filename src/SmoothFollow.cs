using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The following camera. CarParkGameRule.ToggleCameraTarget copies a named data set (from
/// ReturnCamera) into cameraName, angleOffset and positionOffset; BusRoadInfo compares and mirrors
/// those copies, so the data itself stays unchanged.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public List<SmoothFollowData> datas = new List<SmoothFollowData> ();
	public string cameraName;
	public float angleOffset;
	public Vector3 positionOffset;

	/// <summary>
	/// How fast the camera closes on its place, per second.
	/// </summary>
	private const float followSpeed = 5f;

	/// <summary>
	/// The data of that name, changing nothing; null when none has that name.
	/// </summary>
	public SmoothFollowData ReturnCamera (string targetName)
	{
		for (int i = 0; i < datas.Count; i++) {
			if (datas [i].name == targetName) {
				return datas [i];
			}
		}
		return null;
	}

	void LateUpdate ()
	{
		if (target == null) {
			return;
		}
		// The offset turns with the target's yaw plus angleOffset. For example, angleOffset 90
		// with offset (0, 3, -6) puts the camera 6 to the target's left, 3 above.
		Quaternion yaw = Quaternion.Euler (0, target.eulerAngles.y + angleOffset, 0);
		Vector3 place = target.position + yaw * positionOffset;
		transform.position = Vector3.Lerp (transform.position, place, Mathf.Min (1f, followSpeed * Time.deltaTime));
		// Looking at the target; a zero direction keeps the rotation.
		transform.forward = target.position - transform.position;
	}
}
