using UnityEngine;

/// <summary>
/// Shows its tween for animTime seconds; a replay within that time shows it for animTime again.
/// </summary>
public class GetRewardAnim : MonoBehaviour
{
	public float animTime = 1f;

	public string tweenName;

	public void PlayAnim()
	{
		UITween.ShowTween(tweenName);
		CancelInvoke("HideAnim");
		Invoke("HideAnim", animTime);
	}

	private void HideAnim()
	{
		UITween.HideTween(tweenName);
	}
}
