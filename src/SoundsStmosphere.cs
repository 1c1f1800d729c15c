using UnityEngine;
using DarkTonic.MasterAudio;

/// <summary>
/// The scene's sound settings for the bus stop.
/// </summary>
public class SoundsStmosphere : MonoBehaviour {

	public static SoundsStmosphere Instance;

	public string openBusDoorSound = "OpenBusDoor";
	// How near the bus a passenger is when the get-on sound plays, and how far from the door for the get-off one.
	public float getOnDistanceOffset = 1f;
	public float getOffDistanceOffset = 1f;

	void Awake () {
		Instance = this;
	}

	public void OpenBusDoor () {
		MasterAudio.PlaySound(openBusDoorSound);
	}
}
