/*
 * Exit dialog buttons: Yes quits the application, No closes the dialog, and ShowMoreGame shows the
 * MoreGamesManager panel and then closes the dialog.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	public void Yes()
	{
		Application.Quit ();
		Debug.Log ("Application.Quit ();");

	}

	public void No(){
		Destroy (this.gameObject);
	}

	public void ShowMoreGame()
	{
		WelbeVel.Common.Singleton<MoreGamesManager>.GetInstance().Show();
		Destroy (this.gameObject);
	}
}
