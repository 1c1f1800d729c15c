using UnityEngine.SceneManagement;
using DG.Tweening;

public class ChangeScene {

	/// <summary>
	/// Loads scene after the given seconds of transition.
	/// </summary>
	public static void StartChange (string scene, float seconds) {
		DOVirtual.DelayedCall(seconds, () => SceneManager.LoadScene(scene));
	}
}
