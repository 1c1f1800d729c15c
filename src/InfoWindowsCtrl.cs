using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message window from Resources/InfoWindows. Its buttons send the given method names to the
/// target and close it; only one window is open at a time.
/// </summary>
public class InfoWindowsCtrl : ZallalinComponent
{
	public Text infoText;

	public Text priceText;

	public GameObject noButton;

	public GameObject adButton;

	public GameObject target;

	public string yesMethod;

	public string noMethod;

	public string adMethod;

	public static void AddInfo(GameObject target, string text, string yesMethod, bool hideNo = false, string noMethod = "", bool showPrice = false, int price = 0, string adMethod = "")
	{
		WatchAdToUnlockItem.CloseInfo();
		// Renamed without "(Clone)" so GameObject.Find("InfoWindows") finds it.
		GameObject window = (GameObject)Object.Instantiate(Resources.Load("InfoWindows"));
		window.name = "InfoWindows";
		InfoWindowsCtrl ctrl = window.GetComponent<InfoWindowsCtrl>();
		ctrl.target = target;
		ctrl.yesMethod = yesMethod;
		ctrl.noMethod = noMethod;
		ctrl.adMethod = adMethod;
		ctrl.infoText.text = text;
		ctrl.priceText.text = string.Empty + price;
		ctrl.priceText.gameObject.SetActive(showPrice);
		ctrl.noButton.SetActive(!hideNo);
		ctrl.adButton.SetActive(adMethod != "");
	}

	public void OnYes()
	{
		Answer(yesMethod);
	}

	public void OnNo()
	{
		Answer(noMethod);
	}

	public void OnWatchAd()
	{
		ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
	}

	public override void OnUnityVideoAdCompleted()
	{
		Answer(adMethod);
	}

	public void Close()
	{
		// Deactivated first so a window opened by the answer is not mistaken for this one.
		gameObject.SetActive(false);
		Destroy(gameObject);
	}

	private void Answer(string method)
	{
		Close();
		if (target != null && method != "")
		{
			target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}
}
