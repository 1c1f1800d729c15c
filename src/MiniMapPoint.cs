using UnityEngine;

/// <summary>
/// Marks an object shown on the mini map while enabled.
/// </summary>
public class MiniMapPoint : MonoBehaviour {
}
