/*
 * Drives the garage screen. It builds one display model per car from the Car schema and keeps
 * nowCar as the index of the car on show. FreashPage redraws stats, prices, lock state and item
 * lists after changes. Paint and wheel choices arrive as ChangeColor and ChangeWheel notifications
 * from item cells. A locked choice can be previewed, but temppaint and tempwheel keep the last
 * unlocked one, so CheckCarSurface can restore it before Play. Cars and upgrades are paid for with
 * cash, a rewarded ad or a billing call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine.Events;
using eeGames.Widget;

public class Garage : ZallalinComponent
{
	/// <summary>
	/// Index into both cars and carShows. Awake sets it from the saved car key, and it stays 0 when
	/// no key matches.
	/// </summary>
	public int nowCar;

	public List<GDECarData> cars = new List<GDECarData>();

	public List<GameObject> carShows = new List<GameObject>();

	public Transform busSpace;

	public Transform ccamera;

	public Text carNeedMoney;

	public Slider speedLevel;

	public Slider speedMaxLevel;

	public Slider handlLevel;

	public Slider handlMaxLevel;

	public Slider speedLevel2;

	public Slider speedMaxLevel2;

	public Slider handlLevel2;

	public Slider handlMaxLevel2;

	public Text upDateNeedMoney;

	public Text fullDateNeedMoney;

	/// <summary>
	/// True while the CarLock tween is shown, so FreashPage plays the show or hide tween only when
	/// the lock state changes.
	/// </summary>
	private bool isnowPageLock;

	public EnhancedScroller buyCarScroller;

	public EnhancedScroller paintScroller;

	public EnhancedScroller wheelScroller;

	public ThreeStateButton paintButton;

	public ThreeStateButton wheelButton;

	public ThreeStateButton upgredeButton;

	public ThreeStateButton buyCarButton;

	public BuyCarControl CarControl;

	public PaintItemControl paintItemControl;

	public WheelItemControl wheelControl;

	public Button cashBuyCarButton;
	public Button realMoneyBuyCarButton;
	public Button claimCarButton;

	public Text CarNeedRealMoneyText;

	public GameObject[] freeModeUI;

	public void Awake()
	{
		List<string> keysBySchema = Main.Sington().GetKeysBySchema("Car");
		// carShows is filled in the same order as cars, so both lists share the nowCar index.
		for (int i = 0; i < keysBySchema.Count; i++)
		{
			GDECarData item;
			GDEDataManager.DataDictionary.TryGetCustom<string, object, GDECarData>(keysBySchema[i], out item);
			cars.Add(item);
		}
		for (int j = 0; j < cars.Count; j++)
		{
			GameObject show = (GameObject)Object.Instantiate(Resources.Load("ShowBus/" + cars[j].toshow));
			show.transform.SetParent(busSpace, false);
			carShows.Add(show);
			if (cars[j].Key == Main.Sington().GetUserData().nowcar)
			{
				nowCar = j;
			}
		}
	}

	private void Start()
	{
		FreashPage();
		BuyCarClick();
		// The ChangeColor and ChangeWheel handlers below read the posting CarItemsView from
		// note.sender.
		NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
		NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
		NotificationCenter.DefaultCenter.AddObserver(this, "ChangeBoard");
		NotificationCenter.DefaultCenter.AddObserver(this, "FreashPage");
		buyCarScroller.DragEndEvent += BuyCarDragEnd;
		paintScroller.DragEndEvent += PaintDragEnd;
		wheelScroller.DragEndEvent += WheelDragEnd;
		paintButton._button.onClick.AddListener(PaintClick);
		wheelButton._button.onClick.AddListener(WheelClick);
		upgredeButton._button.onClick.AddListener(UpgradeClick);
		buyCarButton._button.onClick.AddListener(BuyCarClick);
		// The true argument makes the 2-second delay ignore time scale.
		DOVirtual.DelayedCall(2f, delegate
		{
            if (DailyBonusControl.TodayIsFirstEnterGame())
            {
                Object.FindObjectOfType<TopBarW>().OnDailyClick();
            }
		}, true);

		// The counter rises only when ShowGarageTip1 actually shows the tip. If the widget stack
		// is busy, the tip waits for a later visit instead of being used up.
		if (FirstPurchaseSingleton.instance != null
			&& PlayerPrefs.GetInt("ShowGarageTip1", 0) < 1
			&& FirstPurchaseSingleton.instance.CheckButtonState())
		{
			Invoke("ShowGarageTip1", 1f);
		}

		if (ModeInfo.GetSington().IsInFreeMode())
		{
			for (int i = 0; i < freeModeUI.Length; i++)
			{
				freeModeUI[i].SetActive(true);
			}
		}
		else
		{
			for (int i = 0; i < freeModeUI.Length; i++)
			{
				freeModeUI[i].SetActive(false);
			}
		}
	}

	[ContextMenu("ShowGarageTip1")]
	public void ShowGarageTip1()
	{
		if (WidgetManager.Instance.nowStackSize == 0)
		{
			Instantiate(Resources.Load("Garege_Tip1"));
			PlayerPrefs.SetInt("ShowGarageTip1", PlayerPrefs.GetInt("ShowGarageTip1", 0) + 1);

		}
	}

	public void BuyCarDragEnd(int i)
	{
		// Switching cars reloads both item lists with true, unlike the false passed inside
		// FreashPage.
		nowCar = i;
		FreashPage();
		paintItemControl.FreshView(true);
		wheelControl.FreshView(true);
	}

	public void PaintDragEnd(int i)
	{
		GDEItemData item = cars[nowCar].paint_list[i];
		// Looks for the chosen paint in active cell 3, then in cell 2. If neither holds it,
		// nothing is clicked and only the page refreshes. A matching cell's OnClick applies an
		// unlocked paint or opens the unlock prompt for a locked one.
		CarItemsView carItemsView = paintScroller.activeCellViews[3] as CarItemsView;
		if (carItemsView._data.Key == item.Key)
		{
			carItemsView.type = CarItemsView.ItemType.paint;
			carItemsView.OnClick();
		}
		else
		{
			CarItemsView carItemsView2 = paintScroller.activeCellViews[2] as CarItemsView;
			if (carItemsView2._data.Key == item.Key)
			{
				carItemsView2.type = CarItemsView.ItemType.paint;
				carItemsView2.OnClick();
			}
		}
		FreashPage();
	}

	public void WheelDragEnd(int i)
	{
		GDEItemData item = cars[nowCar].wheel_list[i];
		CarItemsView carItemsView = wheelScroller.activeCellViews[3] as CarItemsView;
		if (carItemsView._data.Key == item.Key)
		{
			carItemsView.type = CarItemsView.ItemType.wheel;
			carItemsView.OnClick();
		}
		else
		{
			CarItemsView carItemsView2 = wheelScroller.activeCellViews[2] as CarItemsView;
			if (carItemsView2._data.Key == item.Key)
			{
				carItemsView2.type = CarItemsView.ItemType.wheel;
				carItemsView2.OnClick();
			}
		}
		FreashPage();
	}

	public int GetNowPaintNumber()
	{
		// Finds the current paint by Key. Returns 0 when it is absent, so the scroller falls back
		// to the first paint.
		for (int i = 0; i < cars[nowCar].paint_list.Count; i++)
		{
			if (cars[nowCar].paint_list[i].Key == cars[nowCar].nowpaint.Key)
			{
				return i;
			}
		}
		return 0;
	}

	public int GetNowWheelNumber()
	{
		for (int i = 0; i < cars[nowCar].wheel_list.Count; i++)
		{
			if (cars[nowCar].wheel_list[i].Key == cars[nowCar].nowwheel.Key)
			{
				return i;
			}
		}
		return 0;
	}

	public override void BuySucceeded()
	{
		// Unlocks the current car if it is locked; for a car that is already unlocked, it raises
		// the car to the level cap of 5 instead.
		if (!GetNowCar().isunlcok)
		{
			GetNowCar().isunlcok = true;
			FreashPage();
			MasterAudio.PlaySound("Buy");
		}
		else
		{
			cars[nowCar].currentLevel = 5;
			FreashPage();
			MasterAudio.PlaySound("upgrade");
		}
	}

	public void Play()
	{
		CheckCarSurface();
		Main.Sington().GetUserData().nowcar = GetNowCar().Key;
		if (!ModeInfo.GetSington().IsInFreeMode())
		{
			LevelAndScenePanelControl.instance.Show();
		}
		else
		{
			Loading.LoadScene("ingameDay", "Loading");
		}
	}

	public void CheckCarSurface()
	{
		// If either previewed item is locked, both paint and wheel revert to the last unlocked
		// pair, even when only one was locked.
		if (!cars[nowCar].nowpaint.isunlcok || !cars[nowCar].nowwheel.isunlcok)
		{
			cars[nowCar].nowpaint = cars[nowCar].temppaint;
			cars[nowCar].nowwheel = cars[nowCar].tempwheel;
		}

		NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
	}

	private void ChangeColor(NotificationCenter.Notification note)
	{
		// Compares by reference, so picking the current item again does nothing. A locked item
		// still becomes nowpaint for preview, but only an unlocked one is stored as temppaint.
		if (GetNowCar().nowpaint != ((CarItemsView)note.sender)._data)
		{
			MasterAudio.PlaySound("Paint");
			if (((CarItemsView)note.sender)._data.isunlcok)
			{
				GetNowCar().temppaint = ((CarItemsView)note.sender)._data;
			}
			GetNowCar().nowpaint = ((CarItemsView)note.sender)._data;
			NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
		}
	}

	private void ChangeWheel(NotificationCenter.Notification note)
	{
		if (GetNowCar().nowwheel != ((CarItemsView)note.sender)._data)
		{
			MasterAudio.PlaySound("WheelUpdate");
			if (((CarItemsView)note.sender)._data.isunlcok)
			{
				GetNowCar().tempwheel = ((CarItemsView)note.sender)._data;
			}
			GetNowCar().nowwheel = ((CarItemsView)note.sender)._data;
			NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
		}
	}

	public GDECarData GetNowCar()
	{
		return cars[nowCar];
	}

	public void OnGiftCarClaim()
	{
		Object.FindObjectOfType<TopBarW>().OnFirstPuechaseClick();
	}

	public void FreashPage()
	{
		CarControl.freshData();
		paintItemControl.FreshView(false);
		wheelControl.FreshView(false);
		for (int i = 0; i < carShows.Count; i++)
		{
			carShows[i].gameObject.SetActive(false);
		}
		carShows[nowCar].gameObject.SetActive(true);
		if (cars[nowCar].isunlcok)
		{
			if (isnowPageLock)
			{
				UITween.HideTween("CarLock");
				isnowPageLock = false;
			}
		}
		else
		{
			// Gift cars show only the claim button; other locked cars show the cash and real-money
			// buttons.
			if(cars[nowCar].realmoney == "gift")
			{
				claimCarButton.gameObject.SetActive(true);
				cashBuyCarButton.gameObject.SetActive(false);
				realMoneyBuyCarButton.gameObject.SetActive(false);
			}
			else
			{
				claimCarButton.gameObject.SetActive(false);
				cashBuyCarButton.gameObject.SetActive(true);
				realMoneyBuyCarButton.gameObject.SetActive(true);
			}

			if (!isnowPageLock)
			{
				UITween.ShowTween("CarLock");
				isnowPageLock = true;
			}
			// Posted on every refresh that shows a locked car, not only when the lock state
			// changes.
			NotificationCenter.DefaultCenter.PostNotification(this, "ResetCamera");
		}
		upDateNeedMoney.text = string.Empty + cars[nowCar].upgradeMoney;
		// Level 5 is the cap used throughout, and the upgrade button hides at or above it.
		if (cars[nowCar].currentLevel >= 5)
		{
			UITween.HideTween("UpgradeButton");
		}
		else
		{
			UITween.ShowTween("UpgradeButton");
		}
		// Bars are scaled against fixed maxima of 300 for speed and 60 for handling. With maxSpeed
		// 150, speedAdd 10 and level 2, speed is 170, so the bar reads 0.567 and the top bar 200 /
		// 300 = 0.667.
		float speed = cars[nowCar].maxSpeed + cars[nowCar].currentLevel * cars[nowCar].speedAdd;
		float topSpeed = cars[nowCar].maxSpeed + 5f * cars[nowCar].speedAdd;
		float handling = cars[nowCar].maxHanding + cars[nowCar].currentLevel * cars[nowCar].handingAdd;
		float topHandling = cars[nowCar].maxHanding + 5f * cars[nowCar].handingAdd;
		speedLevel.value = speed / 300f;
		speedMaxLevel.value = topSpeed / 300f;
		handlLevel.value = handling / 60f;
		handlMaxLevel.value = topHandling / 60f;
		speedLevel2.value = speed / 300f;
		speedMaxLevel2.value = topSpeed / 300f;
		handlLevel2.value = handling / 60f;
		handlMaxLevel2.value = topHandling / 60f;
		carNeedMoney.text = string.Empty + cars[nowCar].money;
		CarNeedRealMoneyText.text =  "$"+GetNowCar().realmoney;
		// OnlyMoney is shown only for cars whose cash price is 0.
		if (cars[nowCar].money == 0)
		{
			UITween.ShowTween("OnlyMoney");
		}
		else
		{
			UITween.HideTween("OnlyMoney");
		}
	}

	#region FULL_UP
	public void OnFullUpdate()
	{
		Debug.Log(GetNowCar().upgradeMoney);
		// OnUnityVideoAdCompleted then raises the level straight to 5, with no cash spent on the
		// steps.
		ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
	}

	public override void OnUnityVideoAdCompleted()
	{
		cars[nowCar].currentLevel = 5;
		FreashPage();
		MasterAudio.PlaySound("upgrade");
	}

	public void OnClickUpdate()
	{
		UpgradeYes();
	}

	private void UpgradeYes()
	{
		// Each step costs upgradeMoney and adds one level; if the balance is short, nothing is
		// deducted.
		if (Main.Sington().GetUserData().money >= cars[nowCar].upgradeMoney)
		{
			Main.Sington().GetUserData().money -= cars[nowCar].upgradeMoney;
			cars[nowCar].currentLevel++;
			FreashPage();
			MasterAudio.PlaySound("upgrade");
		}
		else
		{
			InfoWindowsCtrl.AddInfo(base.gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop");
		}
	}
	#endregion

	#region BUY_CAR


	public void BuyCar()
	{
		BuyCarYes();
	}

	private void BuyCarYes()
	{
		if (Main.Sington().GetUserData().money >= cars[nowCar].money)
		{
			Main.Sington().GetUserData().money -= cars[nowCar].money;
			cars[nowCar].isunlcok = true;
			FreashPage();
			MasterAudio.PlaySound("Buy");
		}
		else
		{
			InfoWindowsCtrl.AddInfo(base.gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop");
		}
	}

	/// <summary>
	/// Opens the shop as a widget, whereas CarItemsView.GoShop changes scene.
	/// </summary>
	private void GoShop()
	{
		WidgetManager.Instance.Push(WidgetName.ShopPanle, true);
	}
	#endregion

	#region Buttons
	public void PaintClick()
	{
		UITween.ShowTween("PaintBanner");
		UITween.HideTween("WheelBanner");
		UITween.HideTween("BuyCarBanner");
		UITween.HideTween("UpgardeBanner");
		paintButton.SetChoosed(true);
		wheelButton.SetChoosed(false);
		upgredeButton.SetChoosed(false);
		buyCarButton.SetChoosed(false);
		int nowPaintNumber = GetNowPaintNumber();
		paintItemControl.JumpTo(nowPaintNumber);
		paintScroller.RefreshActive();
		// Runs the drag-end logic on the current paint so that its cell is clicked.
		PaintDragEnd(nowPaintNumber);
	}

	public void WheelClick()
	{
		UITween.HideTween("PaintBanner");
		UITween.ShowTween("WheelBanner");
		UITween.HideTween("BuyCarBanner");
		UITween.HideTween("UpgardeBanner");
		paintButton.SetChoosed(false);
		wheelButton.SetChoosed(true);
		upgredeButton.SetChoosed(false);
		buyCarButton.SetChoosed(false);
		int nowWheelNumber = GetNowWheelNumber();
		wheelControl.JumpTo(nowWheelNumber);
		wheelScroller.RefreshActive();
		WheelDragEnd(nowWheelNumber);
	}

	public void UpgradeClick()
	{
		UITween.HideTween("PaintBanner");
		UITween.HideTween("WheelBanner");
		UITween.HideTween("BuyCarBanner");
		UITween.ShowTween("UpgardeBanner");
		paintButton.SetChoosed(false);
		wheelButton.SetChoosed(false);
		upgredeButton.SetChoosed(true);
		buyCarButton.SetChoosed(false);
        WatchAdToUnlockItem.CloseInfo();
	}

	public void BuyCarClick()
	{
		UITween.HideTween("PaintBanner");
		UITween.HideTween("WheelBanner");
		UITween.ShowTween("BuyCarBanner");
		UITween.HideTween("UpgardeBanner");
		paintButton.SetChoosed(false);
		wheelButton.SetChoosed(false);
		upgredeButton.SetChoosed(false);
		buyCarButton.SetChoosed(true);
		FreashPage();
        WatchAdToUnlockItem.CloseInfo();
	}
	#endregion

	public void OnRealMoneyBuy()
	{
		ZallalinSDK.Instance().BillItem(this,GetNowCar().payKey);
	}

	public void firstPurchaseReward()
	{
		// Unlocks the first two cars in schema order, so at least two cars must be loaded.
		cars[0].isunlcok = true;
		cars[1].isunlcok = true;
	}
}
