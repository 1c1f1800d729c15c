/*
 * A shop entry that bills purchaseId through ZallalinSDK; on success it closes the first-purchase
 * offer and grants TopBarW's reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirstPurchaseItem : ZallalinComponent
{
	public string purchaseId;

	public float price;

	public Text priceText;

	public Image icon;

	public Text addText;

	public void OnBuy()
	{
		ZallalinSDK.Instance().BillItem(this, purchaseId);
	}

	public override void BuySucceeded()
	{
		FirstPurchaseSingleton.CloseOffer();
		FindObjectOfType<TopBarW>().GetFirstPurchaseReward();
	}
}
