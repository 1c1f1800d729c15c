using UnityEngine;
using DG.Tweening;

public class FadeEffect {

	/// <summary>
	/// Fades the screen out over seconds, sends method to target when dark, then fades back in.
	/// There is no screen here, so the fade is printed.
	/// </summary>
	public static void DoFade (float seconds, GameObject target, string method) {
		Debug.Log("Fade out");
		DOVirtual.DelayedCall(seconds, () => {
			if (target != null) {
				target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
			}
			Debug.Log("Fade in");
		});
	}
}
