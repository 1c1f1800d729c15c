using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tab or top-bar button: normal, chosen (its panel is open) and lit (something waits there).
/// The two visuals are optional.
/// </summary>
public class ThreeStateButton : MonoBehaviour
{
	public Button _button;

	public bool choosed;

	public GameObject choosedImage;

	public GameObject lightImage;

	public void SetChoosed(bool isChoosed)
	{
		choosed = isChoosed;
		if (choosedImage != null)
		{
			choosedImage.SetActive(isChoosed);
		}
	}

	public void SetLight(bool isLight)
	{
		if (lightImage != null)
		{
			lightImage.SetActive(isLight);
		}
	}
}
