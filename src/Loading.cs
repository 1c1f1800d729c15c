using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives in the "Loading" scene: LoadScene goes there first, and its Start loads the target.
/// </summary>
public class Loading : MonoBehaviour {

	public static string targetScene;
	public float delay = 1f;

	public static void LoadScene (string target, string loadingScene) {
		targetScene = target;
		SceneManager.LoadScene(loadingScene);
	}

	void Start () {
		Invoke("LoadTarget", delay);
	}

	void LoadTarget () {
		SceneManager.LoadScene(targetScene);
	}
}
