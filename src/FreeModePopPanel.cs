/*
 * Popup panel that shows star progress toward unlocking free mode and sells the unlock for real
 * money. Awake prepares mode data, and then Start toggles the locked or normal image and fills the
 * star texts. OnRealMoneyBuy starts billing with freeModeKey, and the BuySucceeded override saves
 * the unlock flag, hides the panel and refreshes the images.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeModePopPanel : ZallalinComponent
{

    public Text destStar;
    public Text nowStar;
    public Text destStar2;
    public Text nowStar2;
    public Image ProsessSliderImage;
    public Text destStar3;
    public Text freeModeFriceText;
    public GameObject LockFreemodeImage;
    public GameObject nomalFreemodeImage;

    public Text priceText;

    public string freeModePrice="$3.99";

    public string freeModeKey = "FreeModeKey_6";

    void Awake()
    {
        // Because this runs in Awake, it happens before Start runs the unlock check and the star
        // refresh on this object.
        ModeInfo.GetSington().GameStartSet();
    }

    public void CheckFreeModeIsUnlock()
    {
        if (!ModeInfo.GetSington().UnlockFreeMode())
        {
            // Each image is null-checked, so the panel still works when either reference is left
            // unassigned.
            if(LockFreemodeImage)
                LockFreemodeImage.SetActive(true);
            if(nomalFreemodeImage)
                nomalFreemodeImage.SetActive(false);
        }
        else
        {
            if (LockFreemodeImage)
                LockFreemodeImage.SetActive(false);
            if (nomalFreemodeImage)
                nomalFreemodeImage.SetActive(true);
            Debug.Log("   nomalFreemodeImage.SetActive(true);");
        }
        Debug.Log("nnnnnnnnnnnnnnn");
    }
    // Use this for initialization
    void Start()
    {
        CheckFreeModeIsUnlock();
        FreshStarNumber();
    }

    public void HideFreePanel()
    {
        UITween.HideTween("FreeModePanel");
    }
    public void ShowFreePanel()
    {
        UITween.ShowTween("FreeModePanel");
    }

    public void FreshStarNumber()
    {
        int destStar = Main.Sington().GetUserData().FreeModeUnockStarNumber;
        int nowStar = ModeInfo.GetSington().NowStarNumber();
        this.destStar.text ="/"+destStar.ToString();
        this.nowStar.text = nowStar.ToString();

        this.destStar2.text = "/" + destStar.ToString();
        this.nowStar2.text = nowStar.ToString();
        // The float cast avoids integer division, so 9 of 30 stars fills 0.3.
        ProsessSliderImage.fillAmount = (float)nowStar / destStar;
        destStar3.text = destStar.ToString();
        freeModeFriceText.text = freeModePrice;
    }

    public void OnRealMoneyBuy()
    {
        ZallalinSDK.Instance().BillItem(this, freeModeKey);
    }

    public override void BuySucceeded()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock, 1);
        HideFreePanel();
        CheckFreeModeIsUnlock();
        ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
    }
}
