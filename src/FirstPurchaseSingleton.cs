using UnityEngine;

public class FirstPurchaseSingleton : MonoBehaviour
{
	public static FirstPurchaseSingleton instance;

	private const string DoneKey = "FirstPurchaseDone";

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// True while the first-purchase offer is still open.
	/// </summary>
	public bool CheckButtonState()
	{
		return PlayerPrefs.GetInt(DoneKey, 0) == 0;
	}

	public static void CloseOffer()
	{
		PlayerPrefs.SetInt(DoneKey, 1);
	}
}
