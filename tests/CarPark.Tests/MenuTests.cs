/*
 * Xunit tests for the menus around play: the Cover's play, free mode and help buttons, the exit
 * dialog on Escape, the Garage top bar and daily bonus, shop and first purchase billing, the
 * thousands separator, and the free mode star lock. Bill captures what a click writes to output,
 * where billing requests appear as text lines. This lets purchases be checked without any payment,
 * and money moves only when a success is reported by calling BuySucceeded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using EnhancedUI.EnhancedScroller;
using eeGames.Widget;
using GameDataEditor;
using Xunit;

public class MenuTests
{
	static string Scene => Application.loadedLevelName;

	static void Reload(string scene) { SceneManager.LoadScene(scene); Host.Step(2); }

	/// <summary>
	/// One frame is stepped so the pressed key is seen.
	/// </summary>
	static void Escape() { Host.PressKey(KeyCode.Escape); Host.Step(); }

	/// <summary>
	/// Counts scene roots named ExitGame, so a doubled dialog would show as 2.
	/// </summary>
	static int Dialogs() => Host.SceneRoots().Count(g => g.name == "ExitGame");

	static string Bill(string name, string method) => World.Output(() => World.Click(name, method));

	// The Garage, with today's daily panel already seen (it would open by itself after 2 s).
	static void Garage()
	{
		World.Load("Garage");
		DailyBonusControl.TodayIsFirstEnterGame();
	}

	[Fact]
	public void CoverPlaysFirstIntoTheGameThroughLoadingThenIntoTheGarage()
	{
		World.Load("Cover");
		// Outside free mode, OnPlayer goes through Loading to ingameDay. From a reloaded Cover,
		// OnFreeMode goes to the Garage in free mode.
		World.Click("Cover", "OnPlayer");
		Assert.Equal("Loading", Scene);
		Host.Wait(1.1f);
		Assert.Equal("ingameDay", Scene);
		Assert.False(ModeInfo.GetSington().IsInFreeMode());
		Reload("Cover");
		World.Click("Cover", "OnFreeMode");
		Host.Wait(1.1f);
		Assert.Equal("Garage", Scene);
		Assert.True(ModeInfo.GetSington().IsInFreeMode());
	}

	[Fact]
	public void HelpLeavesOnlyAfterItsTwoSeconds()
	{
		World.Load("Cover");
		GameObject help = World.Find("HelpUI");
		World.Click("HelpUI", "OnBack");
		Host.Wait(1.9f);
		// Assert.True(help) uses UnityEngine.Object's bool conversion, which turns false once the
		// object is destroyed. Both buttons act only after 2 s.
		Assert.True(help);
		Host.Wait(0.2f);
		Assert.False(help);
		Assert.Equal("Cover", Scene);
		World.Click("HelpUI", "OnLevel");
		Host.Wait(1.9f);
		Assert.Equal("Cover", Scene);
		Host.Wait(0.2f);
		Assert.Equal("LevelSelect", Scene);
	}

	[Fact]
	public void EscapeOpensOneExitDialogOutsideTheGame()
	{
		World.Load("Cover");
		// Two Escapes still give one dialog. No and ShowMoreGame each close it, and Yes requests
		// quit. Escape opens nothing during Loading or in ingameDay.
		Escape();
		Escape();
		Assert.Equal(1, Dialogs());
		World.Click("ExitGame", "No");
		Assert.Equal(0, Dialogs());
		Escape();
		Assert.Contains("more-games", Bill("ExitGame", "ShowMoreGame"));
		Assert.Equal(0, Dialogs());
		Escape();
		World.Click("ExitGame", "Yes");
		Assert.True(Host.QuitRequested);
		World.Click("Cover", "OnPlayer");
		Escape();
		Assert.Equal(0, Dialogs());
		Host.Wait(1.1f);
		Escape();
		Assert.Equal(("ingameDay", 0), (Scene, Dialogs()));
	}

	[Fact]
	public void TopBarButtonsOpenTheirPanelAndASecondPressClosesIt()
	{
		Garage();
		foreach (var (button, press, panel) in new[] {
			("DailyButton", "OnDailyClick", "DailyPanel"),
			("SettingButton", "OnSettingClick", "SettingPanel"),
			("FirstPurchaseButton", "OnFirstPuechaseClick", "FirstPuechasePanel") })
		{
			World.Click("TopBarW", press);
			Host.Wait(0.7f);
			// 0.7 s after a press, the button is chosen and its panel is the top widget. The same
			// press again unchooses it and removes the panel.
			Assert.True(World.Get<ThreeStateButton>(button).choosed);
			Assert.Same(World.Find(panel), WidgetManager.Instance.GetTopWidget().gameObject);
			World.Click("TopBarW", press);
			Host.Wait(0.7f);
			Assert.False(World.Get<ThreeStateButton>(button).choosed);
			Assert.Null(World.Find(panel));
		}
		World.Click("TopBarW", "OnCashClick");
		Assert.NotNull(World.Find("ShopPanle"));
		World.Click("TopBarW", "OnBack");
		Assert.Null(World.Find("ShopPanle"));
		// After the shop closes, the Coins add button is expected enabled again; inside the Shop
		// scene it is disabled.
		Assert.True(World.Get<Coins>("Coins").addButton.enabled);
	}

	[Fact]
	public void DailyPanelOpensAndPaysOnceADay()
	{
		World.Load("Garage");
		// Without TodayIsFirstEnterGame, the daily panel opens by itself between 1.9 and 2.1 s.
		// Two claims pay once, 1000 to 2000. After a reload, neither the panel nor the red dot
		// comes back.
		Assert.NotNull(World.Find("RedPoint"));
		Host.Wait(1.9f);
		Assert.Null(World.Find("DailyPanel"));
		Host.Wait(0.2f);
		Assert.True(World.Get<ThreeStateButton>("DailyButton").choosed);
		World.Click("DailyPanel", "OnClaim");
		World.Click("DailyPanel", "OnClaim");
		Assert.Equal(2000, World.User.money);
		Host.Wait(3f);
		Assert.Null(World.Find("RedPoint"));
		Reload("Garage");
		Host.Wait(2.1f);
		Assert.Null(World.Find("DailyPanel"));
		Assert.Null(World.Find("RedPoint"));
	}

	[Fact]
	public void ShopBillsWithoutPayingAndShowsTheMoneySeparated()
	{
		World.Load("Shop");
		Assert.Contains("Billing: CashKey_1", Bill("BuyCash1", "ClickBuy"));
		Assert.Equal(1000, World.User.money);
		World.Click("BuyCash1", "FillInfo");
		BuyCashButton b = World.Get<BuyCashButton>("BuyCash1");
		Assert.Equal("$0.99", b.priceText.text);
		Assert.Equal("5000", b.addText.text);
		Coins coins = World.Get<Coins>("Coins");
		Assert.False(coins.addButton.enabled);
		World.User.money = 1234567;
		// The coin text lags the money: it still reads 1,000 at once and 1,234,567 within 0.5 s.
		Assert.Equal("1,000", coins.text.text);
		Host.Wait(0.5f);
		Assert.Equal("1,234,567", coins.text.text);
	}

	[Fact]
	public void SeparatorsGroupThousandsOfTheWholePartOnly()
	{
		// Commas go every three digits leftward from the point, and digits after the point are
		// left unchanged.
		Assert.Equal("1,234,567", Coins.ToSeparatedNumber("1234567"));
		Assert.Equal("123,456", Coins.ToSeparatedNumber("123456"));
		Assert.Equal("1,234.5678", Coins.ToSeparatedNumber("1234.5678"));
	}

	[Fact]
	public void FirstPurchaseBillsUnpaidAndOnlyASucceededBuyRewards()
	{
		// Starting the interstitials flag at false lets the later assert show that the rewarded
		// buy sets it.
		ZallalinSDK.Instance().interstitialsClosed = false;
		Garage();
		World.Get<EnhancedScroller>("CarScroller").EndDrag(1);
		World.Click("TopBarW", "OnFirstPuechaseClick");
		foreach (FirstPurchaseItem i in World.Get<FirstPurchaseFill>("FirstPuechasePanel").cashButtons)
			i.purchaseId = i.priceText.text = "";
		World.Click("FirstPuechasePanel", "GetCashButtons");
		World.Click("FirstPuechasePanel", "FillInfos");
		FirstPurchaseItem item = World.Get<FirstPurchaseItem>("Item2");
		Assert.Equal("$1.99", item.priceText.text);
		Assert.Contains("Billing: FirstPurchase_2", Bill("Item2", "OnBuy"));
		Assert.True(FirstPurchaseSingleton.instance.CheckButtonState());
		// Calling BuySucceeded directly shows a tip widget by 1.1 s and the congratulation by 2.1
		// s. By 6.1 s the reward has landed: 100000 cash, the second car unlocked, interstitials
		// closed and the first purchase button off.
		item.BuySucceeded();
		Host.Wait(1.1f);
		Assert.IsType<FirstPurchaseTipW>(WidgetManager.Instance.GetTopWidget());
		Host.Wait(1f);
		Assert.True(World.Get<UITween>("Congratulation").isShow);
		Assert.Equal(1000, World.User.money);
		Host.Wait(4f);
		Assert.Equal(101000, World.User.money);
		Assert.True(Main.Sington().GetAllItems<GDECarData>("Car")[1].isunlcok);
		Assert.True(ZallalinSDK.Instance().interstitialsClosed);
		Assert.False(World.Get<UITween>("CarLock").isShow);
		Assert.False(FirstPurchaseSingleton.instance.CheckButtonState());
	}

	[Fact]
	public void FreeModeStaysLockedUntilTheStarsReachTheTarget()
	{
		World.Load("Cover");
		for (int i = 1; i <= 5; i++)
			Main.Sington().GetNowLevelData(i).nowStars = 3;
		Reload("Cover");
		FreeModePopPanel pop = World.Get<FreeModePopPanel>("FreeModePopPanel");
		FreeModeInfo info = World.Get<FreeModeInfo>("FreeModeInfo");
		// Five levels at 3 stars give 15 of the 30 needed, a 0.5 fill. The real-money buy bills
		// FreeModeKey_6 but does not unlock.
		Assert.Equal(("15", "/30", 0.5f), (pop.nowStar.text, pop.destStar.text, pop.ProsessSliderImage.fillAmount));
		Assert.Equal(("15", "30", 0.5f), (info.NowStar.text, info.TargetStar.text, info.FillImage.fillAmount));
		Assert.Contains("Billing: FreeModeKey_6", Bill("FreeModePopPanel", "OnRealMoneyBuy"));
		Assert.False(ModeInfo.GetSington().UnlockFreeMode());
		Assert.NotNull(World.Find("LockFreemode"));
		Assert.Null(World.Find("NomalFreemode"));
		for (int i = 6; i <= 10; i++)
			Main.Sington().GetNowLevelData(i).nowStars = 3;
		// Ten levels at 3 stars reach 30, so the next Cover load stores 1 under the pref named by
		// FreeModeIsUnLock and shows the normal free mode button.
		Reload("Cover");
		Assert.Equal(1, PlayerPrefs.GetInt(ModeInfo.GetSington().FreeModeIsUnLock));
		Assert.NotNull(World.Find("NomalFreemode"));
		Assert.False(World.Get<FreeModeInfo>("FreeModeInfo").startShow.activeSelf);
	}
}
