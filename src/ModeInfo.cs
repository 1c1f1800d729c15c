using UnityEngine;
using GameDataEditor;

/// <summary>
/// Free mode state, kept in PlayerPrefs under the two key names below.
/// </summary>
public class ModeInfo {

	private static ModeInfo sington;

	public string IsFreeMode = "IsFreeMode";
	public string FreeModeIsUnLock = "FreeModeIsUnLock";

	public static ModeInfo GetSington () {
		if (sington == null) {
			sington = new ModeInfo();
		}
		return sington;
	}

	public bool IsInFreeMode () {
		return PlayerPrefs.GetInt(IsFreeMode, 0) == 1;
	}

	public int NowStarNumber () {
		int stars = 0;
		foreach (GDELevelDataData level in Main.Sington().GetAllItems<GDELevelDataData>("LevelData")) {
			stars += level.nowStars;
		}
		return stars;
	}

	private bool HasEnoughStars () {
		return NowStarNumber() >= Main.Sington().GetUserData().FreeModeUnockStarNumber;
	}

	/// <summary>
	/// Bought, or enough stars gathered.
	/// </summary>
	public bool UnlockFreeMode () {
		return PlayerPrefs.GetInt(FreeModeIsUnLock, 0) == 1 || HasEnoughStars();
	}

	public void GameStartSet () {
		if (PlayerPrefs.GetInt(FreeModeIsUnLock, 0) == 0 && HasEnoughStars()) {
			PlayerPrefs.SetInt(FreeModeIsUnLock, 1);
		}
	}
}
