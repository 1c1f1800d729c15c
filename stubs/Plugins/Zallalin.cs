// Replacement for the Zallalin SDK (billing and ads): billing answers unpaid, a rewarded ad is reported watched at once.
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
	public virtual void BuySucceeded() { }
	public virtual void OnUnityVideoAdCompleted() { }
}

public class ZallalinSDK
{
	static ZallalinSDK instance;
	public bool interstitialsClosed;

	public static ZallalinSDK Instance()
	{
		if (instance == null) instance = new ZallalinSDK();
		return instance;
	}

	// Never calls BuySucceeded: nothing is ever paid here.
	public void BillItem(ZallalinComponent c, string key)
	{
		Debug.Log("Billing: " + key + " -> unpaid");
	}

	public void CloseAdMobeInterstitialAllTheTime()
	{
		interstitialsClosed = true;
		Debug.Log("Ads: interstitials closed for good");
	}

	public void WatchRewardUnityVideoAd(ZallalinComponent c)
	{
		Debug.Log("Ads: rewarded video shown as watched");
		c.OnUnityVideoAdCompleted();
	}
}
