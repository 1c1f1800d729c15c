/*
 * Purchase button for a coin pack. ClickBuy passes itself and its key to the SDK, and on success
 * BuySucceeded adds AddCoin to the saved money and, if removeAd is set, stops interstitial ads.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyCashButton : ZallalinComponent
{
	public string key;

	public int AddCoin;

	public bool removeAd;

	public Text addText;

	public float price;

	public Text priceText;

	public Image icon;

	public Image hotImage;

	// Use this for initialization
	void Start ()
	{

	}
	//buy gold
	public void ClickBuy ()
	{
		ZallalinSDK.Instance ().BillItem (this, key);
	}

	public override void BuySucceeded ()
	{
		Main.Sington ().GetUserData ().money += AddCoin;
		Debug.Log ("BuyOK");
		if (removeAd) {
			ZallalinSDK.Instance ().CloseAdMobeInterstitialAllTheTime ();
		}
	}

	[ContextMenu("FillInfo")]
	public void FillInfo ()
	{
		addText.text = AddCoin.ToString ();
		// Two-decimal format: a price of 2.5 shows as "$2.50".
		priceText.text = "$" + price.ToString ("f2");
	}
}
