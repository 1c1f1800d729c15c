/*
 * StartPlay shows every UITween registered under tweenName, which defaults to Congratulation.
 */
using UnityEngine;

public class UiAnimation : MonoBehaviour
{
	public string tweenName = "Congratulation";

	public void StartPlay()
	{
		UITween.ShowTween(tweenName);
	}
}
