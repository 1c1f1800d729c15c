/*
 * Lets the player pick one of three control schemes, stores the choice as the "CtrlType"
 * preference and marks it in yess. Each change posts FreshCtrlType, which this object also
 * observes, so its own controlTypes layout switches along with any other listener. The
 * ShowControlButtons and HideControlButtons notifications show or hide the whole object by scale.
 */
using UnityEngine;

public class CtrlChoose : MonoBehaviour {
	public GameObject[]yess;

	public GameObject firstSetControlType;
	public GameObject hasSetControlType;
	public int nowChoose;
	public GameObject[]controlTypes;

	void Start () {
		NotificationCenter.DefaultCenter.AddObserver (this, "FreshCtrlType");
		NotificationCenter.DefaultCenter.AddObserver (this, "ShowControlButtons");
		NotificationCenter.DefaultCenter.AddObserver (this, "HideControlButtons");
		// A default of -1 signals that no scheme was ever saved, so the first-time panel shows and
		// scheme 0 is saved.
		nowChoose = GetButtonType (-1);
		if (nowChoose == -1) {
			ToggleChooseControlType(true);
			Choose1 ();
		}else{
			ToggleChooseControlType(false);
			Freash ();
		}
	}

	private void ToggleChooseControlType(bool isFirstStartGame)
	{
		Debug.Log ("Toggle Choose Control : " + isFirstStartGame);
		if (firstSetControlType != null) {
			firstSetControlType.gameObject.SetActive(isFirstStartGame);
		}
		if (hasSetControlType != null) {
			hasSetControlType.gameObject.SetActive(!isFirstStartGame);
		}
	}

	public static int GetButtonType(int defaultValue){
		return PlayerPrefs.GetInt ("CtrlType", defaultValue);
	}

	void Freash(){
		if (yess.Length > 0) {
			for (int i = 0; i < yess.Length; i++) {
				yess[i].SetActive(false);
			}
			// nowChoose must be a valid index into yess.
			yess[nowChoose].SetActive(true);
		}

		NotificationCenter.DefaultCenter.PostNotification(this,"FreshCtrlType");
	}

	public void Choose1()
	{
		nowChoose = 0;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
	}

	public void Choose2()
	{
		nowChoose = 1;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
	}

	public void Choose3()
    {
        nowChoose = 2;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
    }

    public void FreshCtrlType(NotificationCenter.Notification note)
    {
        // Reads the saved scheme rather than nowChoose, so it also follows choices posted by other
        // senders; with nothing saved it uses 0.
        nowChoose=GetButtonType(0);
        if (controlTypes.Length > 0)
        {
            for (int i = 0; i < controlTypes.Length; i++)
            {
                controlTypes[i].SetActive(false);
            }
            controlTypes[nowChoose].SetActive(true);
        }
    }

    public void ShowControlButtons(NotificationCenter.Notification note)
    {
        ToggleControlButtons(true);
    }

    public void HideControlButtons(NotificationCenter.Notification note)
    {
        ToggleControlButtons(false);
    }

    public void ToggleControlButtons(bool targetFlag)
    {
        if (controlTypes.Length > 0)
        {
            if(targetFlag)
            {
                transform.localScale=Vector3.one;
            }
            else {
                // Scaling to zero hides the buttons while the object stays active and keeps
                // receiving notifications.
                transform.localScale=Vector3.zero;
            }
        }
    }
}
