using UnityEngine;
using DarkTonic.MasterAudio;

public class GetRewardAnim : MonoBehaviour
{
	public float animTime = 1f;

	public string tweenName;

	public void PlayAnim()
	{
		UITween.ShowTween(tweenName);
		MasterAudio.PlaySound("Buy");
	}
}
