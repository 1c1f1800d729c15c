using UnityEngine;

public class DoorTrigger : MonoBehaviour {

	/// <summary>
	/// Set once the player's car has driven through this door.
	/// </summary>
	public bool inOpenFlag;

	void OnTriggerEnter (Collider other) {
		// Unity sends trigger messages to disabled behaviours too; a disabled door ignores them.
		if (enabled && other.transform.root.tag == "Player") {
			inOpenFlag = true;
		}
	}
}
