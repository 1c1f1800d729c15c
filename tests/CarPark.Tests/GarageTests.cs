/*
 * Xunit tests that drive the Garage scene through the World and Host helpers. Each test loads the
 * scene, sometimes changes saved data or the car and item scrollers, clicks UI methods by object
 * and method name, and then checks saved records, the user's money and which panels and models are
 * shown. Records are read by key through Data. Data changed after World.Load reaches the scene
 * only after Reload loads it again and steps two frames. The purchase asserts assume a user who
 * starts with 1000 cash: buying car2 for 1000 leaves 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using EnhancedUI.EnhancedScroller;
using eeGames.Widget;
using GameDataEditor;
using Xunit;

public class GarageTests
{
	/// <summary>
	/// The Garage component is looked up on every read, so after a Reload it gives the new scene's
	/// component.
	/// </summary>
	static Garage G { get { return World.Get<Garage>("Garage"); } }

	/// <summary>
	/// Gives the record that TryGetCustom writes for the key. The returned flag goes unchecked, so
	/// each key a test passes is expected to exist.
	/// </summary>
	static T Data<T>(string key) where T : IGDEData, new()
	{
		T d;
		Main.Sington().GetGameDate().TryGetCustom(key, out d);
		return d;
	}

	static GDECarData Car(string key) { return Data<GDECarData>(key); }

	/// <summary>
	/// Reads isShow of the UITween with that name, which these tests treat as the panel being
	/// visible.
	/// </summary>
	static bool Shown(string tween) { return World.Get<UITween>(tween).isShow; }

	/// <summary>
	/// Ends a drag on cell i and steps one frame so the Garage can react. In these tests car cell 0
	/// is car1, cell 1 is car2 and cell 2 is car4, as the key asserts show.
	/// </summary>
	static void Drag(string scroller, int i)
	{
		World.Get<EnhancedScroller>(scroller).EndDrag(i);
		Host.Step();
	}

	static void Reload()
	{
		// Stepping two frames lets the reloaded scene read data changed since the first load.
		SceneManager.LoadScene("Garage");
		Host.Step(2);
	}

	// The model shown for the current car.
	static PartyBus Model() { return G.carShows[G.nowCar].GetComponent<PartyBus>(); }

	/// <summary>
	/// The name of the main texture on the shown model. It is compared with the paint part of an
	/// item key, so car1_Paint3 gives Paint3.
	/// </summary>
	static string BusPaint { get { return Model().GetComponent<Renderer>().material.GetTexture("_MainTex").name; } }

	/// <summary>
	/// The id of the widget on top of the WidgetManager, which shows which panel a click opened.
	/// </summary>
	static WidgetName Top { get { return WidgetManager.Instance.GetTopWidget().Id; } }

	[Fact]
	public void ShowsTheSavedCar()
	{
		World.Load("Garage");
		// nowcar is set after the first load, so it only takes effect through Reload. 2000 is the
		// price car3 is expected to show.
		World.User.nowcar = "car3";
		Reload();
		Assert.Equal("car3", G.GetNowCar().Key);
		Assert.True(G.carShows[G.nowCar].activeSelf);
		Assert.Equal("2000", World.Get<UnityEngine.UI.Text>("CarPrice").text);
	}

	[Fact]
	public void CarDragShowsThatCar()
	{
		World.Load("Garage");
		Drag("CarScroller", 1);
		Assert.True(G.carShows[1].activeSelf);
		Assert.False(G.carShows[0].activeSelf);
		Assert.Equal("1000", G.carNeedMoney.text);
		// car2's speed bar is expected at 110 / 300, about 0.367, compared to three decimals.
		Assert.Equal(110 / 300f, G.speedLevel.value, 3);
		// car2 is locked and offers a claim button but no cash buy.
		Assert.True(Shown("CarLock"));
		Assert.True(G.claimCarButton.gameObject.activeSelf);
		Assert.False(G.cashBuyCarButton.gameObject.activeSelf);
		Drag("CarScroller", 2);
		// car4 has a real-money price and both buy buttons, but no claim.
		Assert.Equal("$3.99", G.CarNeedRealMoneyText.text);
		Assert.False(G.claimCarButton.gameObject.activeSelf);
		Assert.True(G.cashBuyCarButton.gameObject.activeSelf && G.realMoneyBuyCarButton.gameObject.activeSelf);
		// car1 is owned from the start, so the lock panel hides.
		Drag("CarScroller", 0);
		Assert.False(Shown("CarLock"));
	}

	[Fact]
	public void BuyCarWithCashUnlocksAndCharges()
	{
		World.Load("Garage");
		Drag("CarScroller", 1);
		// car2's price equals the starting 1000, so the buy leaves exactly 0.
		World.Click("Garage", "BuyCar");
		Assert.True(Car("car2").isunlcok);
		Assert.Equal(0, World.User.money);
		Assert.False(Shown("CarLock"));
	}

	[Fact]
	public void BuyCarWithoutCashOffersTheShop()
	{
		World.Load("Garage");
		Drag("CarScroller", 2);
		// car4 costs more than the 1000 held. OnYes then moves the user to the shop panel and
		// closes the window, while nothing is unlocked or charged.
		World.Click("Garage", "BuyCar");
		Assert.StartsWith("Not enough cash", World.Get<InfoWindowsCtrl>("InfoWindows").infoText.text);
		World.Click("InfoWindows", "OnYes");
		Assert.Equal(WidgetName.ShopPanle, Top);
		Assert.Null(World.Find("InfoWindows"));
		Assert.False(Car("car4").isunlcok);
		Assert.Equal(1000, World.User.money);
	}

	[Fact]
	public void RealMoneyBuyBillsAndStaysLocked()
	{
		World.Load("Garage");
		Drag("CarScroller", 2);
		// World.Output captures what the click writes. A billing line naming car4_pay is expected,
		// but the car stays locked and the lock stays up.
		string said = World.Output(() => World.Click("Garage", "OnRealMoneyBuy"));
		Assert.Contains("car4_pay", said);
		Assert.False(Car("car4").isunlcok);
		Assert.True(Shown("CarLock"));
	}

	[Fact]
	public void GiftCarClaimOpensFirstPurchase()
	{
		World.Load("Garage");
		Drag("CarScroller", 1);
		World.Click("Garage", "OnGiftCarClaim");
		Assert.Equal(WidgetName.FirstPuechasePanel, Top);
	}

	[Fact]
	public void UpgradeBuysALevelAndHidesAtFive()
	{
		World.Load("Garage");
		float speed = G.speedLevel.value;
		// Four clicks reach level 4 and a fifth reaches 5 with 0 cash left. So car1 starts at
		// level 0, and the five levels cost 1000 in all.
		for (int i = 0; i < 4; i++)
			World.Click("Garage", "OnClickUpdate");
		Assert.Equal(4, Car("car1").currentLevel);
		Assert.True(G.speedLevel.value > speed && Shown("UpgradeButton"));
		World.Click("Garage", "OnClickUpdate");
		Assert.Equal(5, Car("car1").currentLevel);
		Assert.Equal(0, World.User.money);
		Assert.False(Shown("UpgradeButton"));
	}

	[Fact]
	public void FullUpgradeAdSetsLevelFive()
	{
		World.Load("Garage");
		// The ad path jumps straight to level 5 and leaves the 1000 untouched.
		World.Click("Garage", "OnFullUpdate");
		Assert.Equal(5, Car("car1").currentLevel);
		Assert.Equal(1000, World.User.money);
		Assert.False(Shown("UpgradeButton"));
	}

	[Fact]
	public void TabsOpenOnTheCurrentItem()
	{
		World.Load("Garage");
		// Dragging to cell 3 brings up the info window, which OnNo dismisses before the tab click.
		// Each tab is then expected to reopen with car1's current item in active cell 3.
		Drag("PaintScroller", 3);
		World.Click("InfoWindows", "OnNo");
		World.Click("Garage", "PaintClick");
		Assert.True(Shown("PaintBanner") && !Shown("BuyCarBanner") && G.paintButton.choosed);
		Assert.Equal("car1_Paint1", ((CarItemsView)G.paintScroller.activeCellViews[3])._data.Key);
		Drag("WheelScroller", 2);
		World.Click("InfoWindows", "OnNo");
		World.Click("Garage", "WheelClick");
		Assert.True(Shown("WheelBanner") && !Shown("PaintBanner") && G.wheelButton.choosed);
		Assert.Equal("car1_Wheel1", ((CarItemsView)G.wheelScroller.activeCellViews[3])._data.Key);
	}

	[Fact]
	public void OwnedItemRepaintsTheShownCarsModel()
	{
		World.Load("Garage");
		// car2 and two of its items are unlocked in data and then reloaded, so the drags below
		// pick owned items. These apply with no info window.
		Car("car2").isunlcok = true;
		Data<GDEItemData>("car2_Paint2").isunlcok = true;
		Data<GDEItemData>("car2_Wheel2").isunlcok = true;
		Reload();
		Drag("CarScroller", 1);
		Drag("PaintScroller", 1);
		Assert.Equal("car2_Paint2", Car("car2").nowpaint.Key);
		Assert.Equal(("car2", "Paint2"), (Model().CarName, BusPaint));
		World.Click("car2_Wheel2", "OnClick");
		Assert.Equal("car2_Wheel2", Car("car2").nowwheel.Key);
		// Switching back to car1 shows that each car keeps its own paint and wheel on the model.
		Assert.Equal("Wheel2", Model().wheelChangers[0].currentWheel.name);
		Assert.Null(World.Find("InfoWindows"));
		Drag("CarScroller", 0);
		Assert.Equal(("car1", "Paint1"), (Model().CarName, BusPaint));
		Assert.Equal("Wheel1", Model().wheelChangers[1].currentWheel.name);
	}

	[Fact]
	public void LockedItemYesBuysItWithCash()
	{
		World.Load("Garage");
		Drag("PaintScroller", 2);
		// car1_Paint3 costs 300, so buying it from 1000 leaves 700, and it becomes the car's paint
		// and the model texture.
		Assert.Equal("300", World.Get<InfoWindowsCtrl>("InfoWindows").priceText.text);
		World.Click("InfoWindows", "OnYes");
		Assert.True(Data<GDEItemData>("car1_Paint3").isunlcok);
		Assert.Equal(700, World.User.money);
		Assert.Equal("car1_Paint3", Car("car1").nowpaint.Key);
		Assert.Equal("Paint3", BusPaint);
	}

	[Fact]
	public void LockedItemWithoutCashSaysSoAndTheAdUnlocksItFree()
	{
		World.Load("Garage");
		// With 0 cash, OnYes only shows the not-enough-cash text. Reopening the item and choosing
		// OnWatchAd unlocks and fits it at no cost.
		World.User.money = 0;
		World.Click("car1_Wheel2", "OnClick");
		World.Click("InfoWindows", "OnYes");
		Assert.StartsWith("Not enough cash", World.Get<InfoWindowsCtrl>("InfoWindows").infoText.text);
		Assert.False(Data<GDEItemData>("car1_Wheel2").isunlcok);
		World.Click("InfoWindows", "OnNo");
		World.Click("car1_Wheel2", "OnClick");
		World.Click("InfoWindows", "OnWatchAd");
		Assert.True(Data<GDEItemData>("car1_Wheel2").isunlcok);
		Assert.Equal("car1_Wheel2", Car("car1").nowwheel.Key);
		Assert.Equal(0, World.User.money);
	}

	[Fact]
	public void PlayRestoresOwnedLookSavesCarAndOpensLevels()
	{
		World.Load("Garage");
		GDECarData car4 = Car("car4");
		car4.isunlcok = true;
		// car4 is owned, and its saved paint is set to car4_Paint5 without unlocking that item.
		// Play is expected to restore car4_Paint1, save car4 as current and open the level select.
		car4.nowpaint = Data<GDEItemData>("car4_Paint5");
		Reload();
		Drag("CarScroller", 2);
		World.Click("Garage", "Play");
		Assert.Equal("car4_Paint1", Car("car4").nowpaint.Key);
		Assert.Equal("car4", World.User.nowcar);
		Assert.NotNull(World.Find("LevelSelect"));
	}

	[Fact]
	public void PlayInFreeModeLoadsTheRoad()
	{
		World.Load("Garage");
		// With the IsFreeMode pref at 1, Play is expected to have ingameDay loaded within 1.5 s.
		PlayerPrefs.SetInt("IsFreeMode", 1);
		World.Click("Garage", "Play");
		Host.Wait(1.5f);
		Assert.Equal("ingameDay", Application.loadedLevelName);
	}
}
