using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bar: fillImage filled value / maxValue.
/// </summary>
public class ImageSlot : MonoBehaviour {

	public Image fillImage;
	public float maxValue = 1f;

	public void Init (float maxValue, float value) {
		this.maxValue = maxValue;
		FreshInfo(value);
	}

	public void FreshInfo (float value) {
		fillImage.fillAmount = value / maxValue;
	}
}
