/*
 * Shows one pizza type and its remaining count in the UI and records deliveries. FillInfo sets the
 * data and resets the item to unselected. ToggleSelect tints the preview, swaps the frames and
 * enables the button only while the item is selected. OnDelive lowers the count, redraws and fires
 * onDeliverEvent.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PizzaBoxItem : MonoBehaviour {

	public Button pizzaButton;
	public int count = 0;
	public Text leftCountText;
	public int pizzaType = 0;
	public Image pizzaPreview;
	public RectTransform selectFrame;
	public RectTransform unSelectFrame;

	public bool isSelect = false;

	public Color selectColor = Color.white;
	public Color unSelectColor = Color.white;

	public UnityEvent onDeliverEvent = new UnityEvent();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void ToggleSelect (bool flag) {
		if (flag)
			pizzaPreview.color = selectColor;
		else
			pizzaPreview.color = unSelectColor;
		if (selectFrame != null)
			selectFrame.transform.localScale = flag ? Vector3.one : Vector3.zero;
		if (unSelectFrame != null)
			unSelectFrame.transform.localScale = !flag ? Vector3.one : Vector3.zero;
		pizzaButton.enabled = flag;
	}

	public void FillInfo (int targetPizzaType, Sprite pizzaSprite, int countValue) {
		pizzaType = targetPizzaType;
		count = countValue;
		leftCountText.text = count.ToString();
		pizzaPreview.sprite = pizzaSprite;

		// Resizes the Image to the new sprite's pixel size.
		pizzaPreview.SetNativeSize();
		ToggleSelect(false);
	}

	public void OnDelive () {

		Debug.Log("Delive " + pizzaType);

		--count;

		// Reuses the current sprite to refresh the count text. This also deselects the item, so
		// the button stays off until it is selected again.
		FillInfo(pizzaType, pizzaPreview.sprite, count);
		
		if(onDeliverEvent != null ) {
			onDeliverEvent.Invoke();
		}
	}

}
