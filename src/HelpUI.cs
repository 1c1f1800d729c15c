/*
 * Plays the Help tween when enabled and changes scene to Cover or LevelSelect.
 */
using UnityEngine;

public class HelpUI : MonoBehaviour
{
	private void OnEnable()
	{
		UITween.ShowTween("Help");
	}

	public void OnBack()
	{
		ChangeScene.StartChange("Cover", 2f);
	}

	public void OnLevel()
	{
		ChangeScene.StartChange("LevelSelect", 2f);
	}
}
