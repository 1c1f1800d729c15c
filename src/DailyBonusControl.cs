using UnityEngine;
using DarkTonic.MasterAudio;

/// <summary>
/// The daily panel: once a calendar day a rewarded ad pays money. Days are kept in PlayerPrefs as
/// "yyyyMMdd".
/// </summary>
public class DailyBonusControl : ZallalinComponent
{
	public static event System.Action OnGetReward;

	public int money = 1000;

	private static string Today()
	{
		return System.DateTime.Now.ToString("yyyyMMdd");
	}

	/// <summary>
	/// True on the first call of each day only.
	/// </summary>
	public static bool TodayIsFirstEnterGame()
	{
		if (PlayerPrefs.GetString("DailyEnterDay", "") == Today())
		{
			return false;
		}
		PlayerPrefs.SetString("DailyEnterDay", Today());
		return true;
	}

	public static bool HasGotAdsReward()
	{
		return PlayerPrefs.GetString("DailyRewardDay", "") == Today();
	}

	public void OnClaim()
	{
		ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
	}

	public override void OnUnityVideoAdCompleted()
	{
		if (HasGotAdsReward())
		{
			return;
		}
		Main.Sington().GetUserData().money += money;
		PlayerPrefs.SetString("DailyRewardDay", Today());
		MasterAudio.PlaySound("Buy");
		if (OnGetReward != null)
		{
			OnGetReward();
		}
	}
}
