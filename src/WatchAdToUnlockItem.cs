using UnityEngine;

public class WatchAdToUnlockItem : MonoBehaviour
{
	/// <summary>
	/// Closes the open unlock (InfoWindows) window, if any, without answering it.
	/// </summary>
	public static void CloseInfo()
	{
		GameObject window = GameObject.Find("InfoWindows");
		if (window != null)
		{
			window.GetComponent<InfoWindowsCtrl>().Close();
		}
	}
}
