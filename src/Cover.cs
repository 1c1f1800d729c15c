/*
 * Cover-screen buttons for story and free mode: each stores the free-mode flag as 0 or 1, then
 * opens a scene through the loading scene.
 */
using UnityEngine;

public class Cover : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Main.Sington();
	}

	public void OnPlayer(){
		PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode,0);
		// The very first play goes to the day level and sets the flag, and every later play opens
		// the garage.
		if (PlayerPrefs.GetInt ("FristTime", 0) == 0) {
			Loading.LoadScene("ingameDay", "Loading");
			PlayerPrefs.SetInt ("FristTime", 1);
		}else
        {
			Loading.LoadScene("Garage", "Loading");
		}
	}

	public void OnFreeMode(){
		PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode,1);

		if (PlayerPrefs.GetInt ("FristTime", 0) == 0) {
			Loading.LoadScene("ingameDay", "Loading");
			PlayerPrefs.SetInt ("FristTime", 1);
		}else{
			Loading.LoadScene("Garage", "Loading");
		}
	}
}
