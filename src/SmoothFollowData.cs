using UnityEngine;

/// <summary>
/// One named camera set-up of SmoothFollow: a yaw around the target and an offset in the target's
/// turned frame.
/// </summary>
[System.Serializable]
public class SmoothFollowData
{
	public string name;
	public float angleOffset;
	public Vector3 positionOffset;
}
