/*
 * Runs the top bar, which has daily, setting and first-purchase toggle buttons and a cash button
 * that opens the shop. A toggle click pushes its panel when the button is not chosen, or goes back
 * when it is. SetAllUnchoosed keeps at most one button chosen. Each toggle schedules
 * ChechTweenOverButtonState 0.6 seconds later, which clears the choices if the top panel has gone
 * inactive. The daily button's light shows an ads reward that has not been taken, and it refreshes
 * after reward events. GetFirstPurchaseReward opens the tip panel and starts its animation.
 */
using UnityEngine;
using UnityEngine.UI;
using eeGames.Widget;
using DG.Tweening;

public class TopBarW : Widget
{
    public ThreeStateButton settingButton, dailyButton, firstPuechaseButton;
    public Button cashButton;

    public Text Info;
    #region Initialization
    protected override void Awake()
    {
        dailyButton._button.onClick.AddListener(OnDailyClick);
        cashButton.onClick.AddListener(OnCashClick);
        settingButton._button.onClick.AddListener(OnSettingClick);
        firstPuechaseButton._button.onClick.AddListener(OnFirstPuechaseClick);
    }
    void Start()
    {
        SetAllUnchoosed();
        // These notification names match public methods of this class.
        NotificationCenter.DefaultCenter.AddObserver(this, "SetAllUnchoosed");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshRedPointSymbol");
        DailyBonusControl.OnGetReward += FreshRedPointSymbol;
        // The light is on while the ads reward has not been taken yet.
        dailyButton.SetLight(!DailyBonusControl.HasGotAdsReward());
    }
    #endregion

    #region Public Methods
    public void FreshRedPointSymbol()
    {
        // The refresh waits 3 seconds in unscaled time. SetId(this) lets DOTween.Kill(this) in
        // OnDestroy cancel it if the bar is destroyed first.
        DOVirtual.DelayedCall(3, delegate ()
        {
            dailyButton.SetLight(!DailyBonusControl.HasGotAdsReward());
        }, true).SetId(this);
    }
    public void OnBack()
    {
        SetAllUnchoosed();
        // With an empty widget stack, this only clears the buttons and pops nothing.
        if (WidgetManager.Instance.nowStackSize >= 1)
        {
            WidgetManager.Instance.Pop(true);
        }

    }
    #endregion
    #region Private Methods
    #endregion

    #region Event Handlers
    void OnDestroy()
    {
        dailyButton._button.onClick.RemoveListener(OnDailyClick);
        cashButton.onClick.RemoveListener(OnCashClick);
        settingButton._button.onClick.RemoveListener(OnSettingClick);
        DailyBonusControl.OnGetReward -= FreshRedPointSymbol;
        DOTween.Kill(this);
        DestroyWidget();
    }
    void OnShopClick()
    {
        SetAllUnchoosed();
        WidgetManager.Instance.Push(WidgetName.ShopPanle, true, false);
    }

    public void OnCashClick()
    {
        OnShopClick();
    }

    public void OnDailyClick()
    {
        // A click on an unchosen button opens its panel and marks only that button. A second click
        // on the same button closes it through OnBack.
        if (!dailyButton.choosed)
        {
            WidgetManager.Instance.Push(WidgetName.DailyPanel, true, false);
            SetAllUnchoosed();
            dailyButton.SetChoosed(true);
        }
        else
        {
            OnBack();
        }
        // Invoke looks up the method by its name string, so renaming ChechTweenOverButtonState
        // stops this call without a compile error.
        Invoke("ChechTweenOverButtonState", 0.6f);
    }
    public void ChechTweenOverButtonState()
    {
        // When the stack is not empty but the top widget's GameObject is inactive, SetPopOver is
        // called with that widget's Id. The choices are also cleared, so no button stays chosen
        // for a hidden panel.
        if (WidgetManager.Instance.nowStackSize >= 1 && !WidgetManager.Instance.GetTopWidget().gameObject.activeSelf)
        {
            WidgetManager.Instance.SetPopOver(WidgetManager.Instance.GetTopWidget().Id);
            SetAllUnchoosed();
        }
    }
    public void OnSettingClick()
    {
        // Info is overwritten at each step. Its final text is the settings panel's position,
        // parent and scale, or a not-found message.
        Info.text = "OnSettingClick";
        if (!settingButton.choosed)
        {
            Info.text = " WidgetManager.Instance.Push(WidgetName.SettingPanel, true, false);";
            if (WidgetManager.Instance == null)
            {
                Info.text = "WidgetManager.Instance==null";
            }
            WidgetManager.Instance.Push(WidgetName.SettingPanel, true, false);
            SetAllUnchoosed();
            settingButton.SetChoosed(true);
            // ShowTween here and HideTween in the else branch keep the "SettingButton" tween
            // matched to the panel being open or closed.
            UITween.ShowTween("SettingButton");

            SettingPanelW setting = FindObjectOfType<SettingPanelW>();
            if (setting != null)
            {
                Info.text = ">>WidgetName.SettingPanel:position:" + setting.transform.position + " parent:" + setting.transform.parent.name + " localScale:" + setting.transform.localScale;
            }
            else
            {
                Info.text = ">>WidgetName.SettingPanel==null";
            }
        }
        else
        {
            OnBack();
            UITween.HideTween("SettingButton");
        }
        Invoke("ChechTweenOverButtonState", 0.6f);
    }
    public void OnFirstPuechaseClick()
    {
        if (!firstPuechaseButton.choosed)
        {
            WidgetManager.Instance.Push(WidgetName.FirstPuechasePanel, true, false);
            SetAllUnchoosed();
            firstPuechaseButton.SetChoosed(true);
        }
        else
        {
            OnBack();
        }
        Invoke("ChechTweenOverButtonState", 0.6f);
    }
    public void SetAllUnchoosed()
    {
        dailyButton.SetChoosed(false);
        settingButton.SetChoosed(false);
        firstPuechaseButton.SetChoosed(false);
    }
    public void GetFirstPurchaseReward()
    {
        DOVirtual.DelayedCall(1, delegate ()
        {
            // Two one-second unscaled delays pass before PlayAnim. PlayAnim then waits four more
            // seconds before granting the reward.
            WidgetManager.Instance.Push(WidgetName.FirstPuechaseTipPanel, true, false);
            FirstPurchaseTipW widget = WidgetManager.Instance.GetWidget(WidgetName.FirstPuechaseTipPanel) as FirstPurchaseTipW;
            DOVirtual.DelayedCall(1, delegate ()
            {
                widget.PlayAnim();
            }, true);
        }, true);
    }
    #endregion
}
