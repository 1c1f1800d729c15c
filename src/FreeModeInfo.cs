/*
 * Shows progress toward unlocking free mode: once it is unlocked the star display is hidden,
 * otherwise the current and target star counts and a fill ratio are shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeModeInfo : MonoBehaviour
{
    public Text NowStar;
    public Text TargetStar;
    public Image FillImage;
    public GameObject startShow;
    // Use this for initialization
    void Start()
    {
        FreshData();
    }
    public void FreshData()
    {
        if (ModeInfo.GetSington().UnlockFreeMode())
        {
            startShow.SetActive(false);
        }
        else
        {
            int nowStarValue = ModeInfo.GetSington().NowStarNumber();
            NowStar.text = nowStarValue.ToString();
            TargetStar.text = Main.Sington().GetUserData().FreeModeUnockStarNumber.ToString();
            // The float cast avoids integer division, so 6 of 20 stars fills 0.3.
            FillImage.fillAmount = (float)nowStarValue / Main.Sington().GetUserData().FreeModeUnockStarNumber;
        }
    }
}
