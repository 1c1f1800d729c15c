/*
 * Shows the first-purchase reward screen. PlayAnim starts the UI animation, and after four seconds
 * it plays and hides every reward animation, turns off two particle objects, hides the
 * "Congratulation" tween and grants the reward. It then pops this widget once the first
 * animation's time has passed. GetReward adds coins and unlocks cars, either through a Garage in
 * the scene or directly in the car data, and then posts "FreashPage".
 */
using DG.Tweening;
using eeGames.Widget;
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FirstPurchaseTipW : Widget
{
    public GetRewardAnim[] anims;
    public int coinNumber = 100000;
    public UiAnimation uiAnimation;
    public GameObject[] particl;

    public List<GDECarData> cars = new List<GDECarData>();


    protected override void Awake()
    {

    }
    #region Initialization
    void Start()
    {
    }
    #endregion


    #region Public Methods
    [ContextMenu("PlayAnim")]
    public void PlayAnim()
    {
        uiAnimation.StartPlay();
        // The true argument makes the delay run in unscaled time, so a paused timeScale does not
        // hold back the reward.
        DOVirtual.DelayedCall(4, delegate()
        {
            for (int i = 0; i < anims.Length; i++)
            {
                anims[i].PlayAnim();
                anims[i].gameObject.SetActive(false);
            }
            particl[0].SetActive(false);
            particl[1].SetActive(false);

            UITween.HideTween("Congratulation");

            // The reward is granted before the pop delay starts. The pop waits anims[0].animTime,
            // so anims needs at least one element.
            GetReward();
            DOVirtual.DelayedCall(anims[0].animTime, delegate()
            {
                WidgetManager.Instance.Pop(true);
            }, true);
        }, true);
    }
    public void GetReward()
    {
        // Coins are added on every call, so calling GetReward twice credits 2 × coinNumber.
        Main.Sington().GetUserData().money += coinNumber;
        if (FindObjectOfType<Garage>() != null)
        {
            FindObjectOfType<Garage>().firstPurchaseReward();
        }
        else
        {
            // Without a Garage, the data for every "Car" schema key is appended to cars. The first
            // two entries then get isunlcok set.
            List<string> ids = Main.Sington().GetKeysBySchema("Car");
            for (int i = 0; i < ids.Count; i++)
            {
                GDECarData data;
                DictionaryExtensions.TryGetCustom(GDEDataManager.DataDictionary, ids[i], out data);
                cars.Add(data);
            }
            cars[0].isunlcok = true;
            cars[1].isunlcok = true;
        }
        ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
    }
    #endregion


    #region Private Methods
    #endregion


    #region Event Handlers
    void OnDestroy()
    {
        DestroyWidget();
    }
    #endregion
}
