using UnityEngine;

/// <summary>
/// Marks a place where LevelCreator may put a start point or a mission.
/// </summary>
public class MotorMissionPoint : MonoBehaviour {
}
