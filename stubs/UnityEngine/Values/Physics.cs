// Stand-ins for Unity's physics parts: Rigidbody and colliders hold values only; Raycast hits nothing (there is no physics).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled = true; // a Collider is no Behaviour: its own flag, read by Host.TriggerEnter/Exit
	}

	public class WheelCollider : Collider { }

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = -5)
		{
			hitInfo = default;
			return false;
		}
	}
}
