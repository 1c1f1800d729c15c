using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A level's candidate points and the prefabs LevelCreator places on them.
/// </summary>
public class LevelMap : MonoBehaviour {

	public List<MotorMissionPoint> motorMissionPointList = new List<MotorMissionPoint>();
	public List<MotorMissionPoint> motorStartPointList = new List<MotorMissionPoint>();
	public GameObject carStartPointPrefab;
	public GameObject finalPointPrefab;
	public GameObject motorGetOnAreaPrefab;
	public LayerMask groundLayer;
	public int groundDetectOffset = 1;

	/// <summary>
	/// In list order: the points within maxDistance of reference (any distance when reference is null)
	/// and at least minSpacing from every point already taken.
	/// </summary>
	public List<MotorMissionPoint> GetAvailableMotorMissionPointList (List<MotorMissionPoint> points, Transform reference, float maxDistance, float minSpacing) {
		List<MotorMissionPoint> result = new List<MotorMissionPoint>();
		foreach (MotorMissionPoint point in points) {
			Vector3 position = point.transform.position;
			if (reference != null && Vector3.Distance(position, reference.position) > maxDistance) {
				continue;
			}
			if (result.Exists(taken => Vector3.Distance(taken.transform.position, position) < minSpacing)) {
				continue;
			}
			result.Add(point);
		}
		return result;
	}

	public Vector3 MissionPointPositionToParkAreaPosition (MotorMissionPoint point) {
		return SetGroundPosition.GetGroundPosition(point.transform.position, groundDetectOffset, groundLayer);
	}
}
