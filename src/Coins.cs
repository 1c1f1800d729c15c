/*
 * Shows the player's money in a UI text, polled every half second, with optional thousands
 * separators. While the shop scene itself is loaded, the shop button is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour {
	public Text text;
	public Button addButton;
	public Image addButtonImage;
	public Image bg;
	public Sprite normalSprite;
	public Sprite disableAddButtonSprite;
	public bool separatedNumber=true;
	public string disableAddButtonSceneName="Shop";

	// Use this for initialization
	void Start () {
		// Inside the scene named by disableAddButtonSceneName, the add button and its image are
		// switched off and the background takes the disabled sprite.
		if (addButton != null && Application.loadedLevelName==disableAddButtonSceneName) {
			addButton.enabled=false;
			bg.sprite=disableAddButtonSprite;
			if(addButtonImage!=null){
				addButtonImage.enabled=false;
			}
		}else{
			if(addButton!=null){
				addButton.enabled=true;
			}
			if(addButtonImage!=null){
				addButtonImage.enabled=true;
			}
			bg.sprite=normalSprite;
		}

        InvokeRepeating("FreashCoins", 0.01f, 0.5f);
	}

	[ContextMenu("FreashCoins")]
	void FreashCoins(){
		text.text = "" + Main.Sington().GetUserData().money;
		if(separatedNumber)
		{
			text.text=ToSeparatedNumber(text.text,3,",");
		}
	}

	public void OnShop(){
		ChangeScene.StartChange ("Shop", 2f);
	}

	/// <summary>
	/// Inserts the separator every targetSeparatedCount digits, counting leftwards from the decimal
	/// point or the end of the string. Inserting from right to left keeps the earlier indices
	/// valid, and the i != 0 test avoids a leading separator. E.g. 1234567 becomes 1,234,567 and
	/// 1234.56 becomes 1,234.56.
	/// </summary>
	public static string ToSeparatedNumber(string targetString,int targetSeparatedCount=3,string targetSeparatedString=",")
	{
		string returnString=targetString;
		
		int tempIndex=0;
		int targetDecimalPoint = targetString.LastIndexOf ("."); 
		if (targetDecimalPoint == -1) {
			targetDecimalPoint=targetString.Length;
		}
		for(int i=(targetDecimalPoint-1);i>=0;i--)
		{
			tempIndex++;
			if(tempIndex%targetSeparatedCount==0 && tempIndex!=0 && i!=0)
			{
				Debug.Log("temp : "+tempIndex+" Index : "+i);
				returnString=returnString.Insert(i, targetSeparatedString);
			}
		}
		Debug.Log ("OldCount");
		return returnString;
	}
}
