using UnityEngine;

public class SetGroundPosition {

	/// <summary>
	/// The ground below the point, cast down from upOffset above it; the point itself when nothing is hit.
	/// </summary>
	public static Vector3 GetGroundPosition (Vector3 sourcePosition, int upOffset, int layerMask) {
		RaycastHit hit;
		if (Physics.Raycast(sourcePosition + Vector3.up * upOffset, Vector3.down, out hit, float.MaxValue, layerMask)) {
			return hit.point;
		}
		return sourcePosition;
	}
}
