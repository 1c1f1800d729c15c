/*
 * Builds each scene's objects in code from the scene name that Host.BuildScene passes in. It
 * creates GameObjects, adds components, and assigns their fields and button listeners directly.
 * The small helpers each create one named object, parent it, and return the new component, so
 * every scene method can wire fields in a chain. Templates that scrollers and spawners copy later
 * come from Host.NewPrefab. The Garage reuses CoinsBar (also used by the Shop) and LevelList (also
 * used by LevelSelect), so a change to either helper changes both scenes. Object names matter,
 * because the host's Find looks objects up by name or slash-separated path.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using eeGames.Widget;

// What each scene holds: only the objects its scripts look up or their jobs need, wired by field,
// no art. Called after a scene load (Host.BuildScene) inside a held build, so Awake runs after the
// fields are set.
public static class Scenes
{
	public static void Build(string sceneName)
	{
		// A name not listed here only logs an error, so that scene loads with no objects at all.
		switch (sceneName)
		{
			case "Cover": Cover(); break;
			case "Loading": Loading(); break;
			case "Garage": Garage(); break;
			case "LevelSelect": LevelSelectScene(); break;
			case "Shop": Shop(); break;
			case "ingameDay": InGame(); break;
			default: Debug.LogError("Scene '" + sceneName + "' is not built by the example"); break;
		}
	}

	// ---- helpers ----
	static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		// Passing false keeps the new object's local values, so the position set next is relative
		// to the parent; with no parent the object is a root and the position is in world space.
		if (parent != null)
			g.transform.SetParent(parent, false);
		// Example: Go("DriverSeat", bus, 0, 1, 2) places the seat 1 up and 2 along z from the
		// bus's origin.
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Every component gets its own new GameObject named after it, which is what lets a command
	/// reach it by name.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component => Go(name, parent).AddComponent<T>();

	static Text Txt(string name, Transform parent, string text = "")
	{
		Text t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	static Image Img(string name, Transform parent) => Add<Image>(name, parent);

	static Button Btn(string name, Transform parent) => Add<Button>(name, parent);

	/// <summary>
	/// The tweenName set here is the label the show command prints in brackets while that tween is
	/// shown.
	/// </summary>
	static GameObject Tween(string name, Transform parent, string tweenName)
	{
		GameObject g = Go(name, parent);
		g.AddComponent<UITween>().tweenName = tweenName;
		return g;
	}

	static ThreeStateButton Three(string name, Transform parent)
	{
		// The ThreeStateButton's Button sits on the same object, and its chosen marker is a child
		// named "Chosen".
		ThreeStateButton b = Add<ThreeStateButton>(name, parent);
		b._button = b.gameObject.AddComponent<Button>();
		b.choosedImage = Go("Chosen", b.transform);
		return b;
	}

	static Slider[] Sliders(Transform parent, params string[] names)
	{
		Slider[] s = new Slider[names.Length];
		// The sliders come back in the order of the names given, so callers that pick them by
		// index depend on that order.
		for (int i = 0; i < names.Length; i++)
			s[i] = Add<Slider>(names[i], parent);
		return s;
	}

	// ---- Cover ----
	static void Cover()
	{
		Transform ui = Go("Canvas").transform;
		// Cover, the help tween, the social buttons and both free-mode parts are all direct
		// children of one Canvas root.
		Cover cover = Add<Cover>("Cover", ui);
		Tween("HelpUI", ui, "Help").AddComponent<HelpUI>();
		Add<MoreGameButton>("MoreGame", ui);
		Add<FaceBookButton>("FaceBook", ui);
		Transform free = Go("FreeModeButton", ui).transform;
		FreeModePopPanel pop = Tween("FreeModePopPanel", ui, "FreeModePanel").AddComponent<FreeModePopPanel>();
		// The free-mode button's two looks: locked, its press opens the panel; unlocked, it plays.
		pop.LockFreemodeImage = Img("LockFreemode", free).gameObject;
		pop.LockFreemodeImage.AddComponent<Button>().onClick.AddListener(pop.ShowFreePanel);
		pop.nomalFreemodeImage = Img("NomalFreemode", free).gameObject;
		pop.nomalFreemodeImage.AddComponent<Button>().onClick.AddListener(cover.OnFreeMode);
		// The panel's star texts, progress image and price texts are children of the panel, not of
		// FreeModeButton.
		pop.nowStar = Txt("NowStar", pop.transform);
		pop.destStar = Txt("DestStar", pop.transform);
		pop.ProsessSliderImage = Img("Progress", pop.transform);
		pop.nowStar2 = Txt("NowStar2", pop.transform);
		pop.destStar2 = Txt("DestStar2", pop.transform);
		pop.destStar3 = Txt("DestStar3", pop.transform);
		pop.freeModeFriceText = Txt("Price", pop.transform);
		pop.priceText = Txt("PriceText", pop.transform);
		FreeModeInfo info = Add<FreeModeInfo>("FreeModeInfo", ui);
		// The names "Progress" and "NowStar" appear both under the panel and under FreeModeInfo;
		// Find takes the first active one in scene order, so the path "FreeModeInfo/Progress" is
		// needed to reach this one while the panel is active.
		info.startShow = Go("Progress", info.transform);
		info.NowStar = Txt("NowStar", info.startShow.transform);
		info.TargetStar = Txt("TargetStar", info.startShow.transform);
		info.FillImage = Img("Fill", info.startShow.transform);
	}

	// ---- Loading ----
	static void Loading()
	{
		GameObject g = Go("Loading");
		LoadingAnimate anim = g.AddComponent<LoadingAnimate>();
		// LoadingAnimate and Loading share one root object, and the car image is a child whose
		// RectTransform is what the animation drives.
		anim.loading = g.AddComponent<Loading>();
		anim.car = Img("Car", g.transform).rectTransform;
	}

	// ---- Shop ----
	static void Shop()
	{
		Transform ui = Go("Canvas").transform;
		CoinsBar(ui);
		// Each button gets its key, its coin amount and its price, e.g. BuyCash1 adds 5000 coins
		// at 0.99; the two label Texts start empty.
		CashButton(ui, "BuyCash1", "CashKey_1", 5000, 0.99f);
		CashButton(ui, "BuyCash2", "CashKey_2", 30000, 4.99f);
	}

	static void CoinsBar(Transform ui)
	{
		// Coins carries its own Image as the background, a Text child, and an "Add" button whose
		// press calls OnShop. The same bar is built in both the Shop and the Garage.
		Coins c = Add<Coins>("Coins", ui);
		c.bg = c.gameObject.AddComponent<Image>();
		c.text = Txt("Text", c.transform);
		c.addButton = Btn("Add", c.transform);
		c.addButton.onClick.AddListener(c.OnShop);
		c.addButtonImage = c.addButton.gameObject.AddComponent<Image>();
	}

	// Its labels are left for FillInfo (the editor's context menu) to write.
	static void CashButton(Transform ui, string name, string key, int coins, float price)
	{
		BuyCashButton b = Add<BuyCashButton>(name, ui);
		b.key = key;
		b.AddCoin = coins;
		b.price = price;
		b.addText = Txt("Add", b.transform);
		b.priceText = Txt("Price", b.transform);
		// The icon Image is on the button's own object, and the "Hot" badge is a child image.
		b.icon = b.gameObject.AddComponent<Image>();
		b.hotImage = Img("Hot", b.transform);
	}

	// ---- Garage ----
	static void Garage()
	{
		Transform ui = Go("Canvas").transform;
		// WidgetManager and TopBarW sit beside the Garage under the same Canvas.
		Add<WidgetManager>("WidgetManager", ui);
		TopBarW top = Add<TopBarW>("TopBarW", ui);
		top.dailyButton = Three("DailyButton", top.transform);
		// The daily button's light marker is an extra "RedPoint" child next to its "Chosen" child.
		top.dailyButton.lightImage = Go("RedPoint", top.dailyButton.transform);
		top.settingButton = Three("SettingButton", top.transform);
		top.firstPuechaseButton = Three("FirstPurchaseButton", top.transform);
		top.cashButton = Btn("CashButton", top.transform);
		top.Info = Txt("Info", top.transform);
		CoinsBar(ui);

		// Every garage part below hangs under this Garage object, except the coin bar, the
		// first-purchase object and the level panel, which sit on the Canvas.
		Garage g = Add<Garage>("Garage", ui);
		Transform t = g.transform;
		g.busSpace = Go("BusSpace", t).transform;
		g.ccamera = Go("Camera", t).transform;

		Transform buy = Tween("BuyCarBanner", t, "BuyCarBanner").transform;
		// The EnhancedScroller and BuyCarControl share one object. The control and the Garage are
		// then given the same scroller instance, and "drag CarScroller n" ends a drag on cell n of
		// it.
		g.CarControl = Scroller<BuyCarControl>("CarScroller", buy, out g.buyCarScroller);
		g.CarControl.garage = g;
		g.CarControl.scroller = g.buyCarScroller;
		// The car cell template is a bare EnhancedScrollerCellView; BuyCarControl only renames
		// each copy to the car's key.
		g.CarControl.cellPrefab = Host.NewPrefab("CarCell").AddComponent<EnhancedScrollerCellView>();
		// The lock overlay holds the prices and the buy and claim buttons.
		Transform lk = Tween("CarLock", buy, "CarLock").transform;
		g.carNeedMoney = Txt("CarPrice", lk);
		g.CarNeedRealMoneyText = Txt("CarRealPrice", lk);
		g.cashBuyCarButton = Btn("CashBuy", lk);
		// The cash-buy and claim buttons both call BuyCar; only the real-money button calls
		// OnRealMoneyBuy.
		g.cashBuyCarButton.onClick.AddListener(g.BuyCar);
		g.realMoneyBuyCarButton = Btn("RealMoneyBuy", lk);
		g.realMoneyBuyCarButton.onClick.AddListener(g.OnRealMoneyBuy);
		g.claimCarButton = Btn("ClaimCar", lk);
		g.claimCarButton.onClick.AddListener(g.BuyCar);
		// This tween is not kept in any field, so only a lookup by its name reaches it.
		Tween("OnlyMoney", buy, "OnlyMoney");

		Transform paint = Tween("PaintBanner", t, "PaintBanner").transform;
		// Paint and wheel follow the car scroller's pattern, but their template is a CarItemsView
		// cell built by ItemCell.
		g.paintItemControl = Scroller<PaintItemControl>("PaintScroller", paint, out g.paintScroller);
		g.paintItemControl.garage = g;
		g.paintItemControl.scroller = g.paintScroller;
		g.paintItemControl.cellPrefab = ItemCell("PaintCell");
		Transform wheel = Tween("WheelBanner", t, "WheelBanner").transform;
		g.wheelControl = Scroller<WheelItemControl>("WheelScroller", wheel, out g.wheelScroller);
		g.wheelControl.garage = g;
		g.wheelControl.scroller = g.wheelScroller;
		g.wheelControl.cellPrefab = ItemCell("WheelCell");

		Transform up = Tween("UpgardeBanner", t, "UpgardeBanner").transform;
		// The eight names line up with the eight fields assigned next, first the plain pair set
		// and then the "2" set.
		Slider[] s = Sliders(up, "Speed", "SpeedMax", "Handling", "HandlingMax", "Speed2", "SpeedMax2", "Handling2", "HandlingMax2");
		g.speedLevel = s[0]; g.speedMaxLevel = s[1]; g.handlLevel = s[2]; g.handlMaxLevel = s[3];
		g.speedLevel2 = s[4]; g.speedMaxLevel2 = s[5]; g.handlLevel2 = s[6]; g.handlMaxLevel2 = s[7];
		// The upgrade price text is a child of the "UpgradeButton" tween, while the full-upgrade
		// price sits directly in the banner.
		g.upDateNeedMoney = Txt("UpgradePrice", Tween("UpgradeButton", up, "UpgradeButton").transform);
		g.fullDateNeedMoney = Txt("FullUpgradePrice", up);

		g.paintButton = Three("PaintTab", t);
		g.wheelButton = Three("WheelTab", t);
		g.upgredeButton = Three("UpgradeTab", t);
		g.buyCarButton = Three("BuyCarTab", t);
		// Only this one label is treated as free-mode UI in the Garage.
		g.freeModeUI = new[] { Txt("FreeModeLabel", t, "Free mode").gameObject };

		Add<FirstPurchaseSingleton>("FirstPurchaseSingleton", ui);
		LevelAndScenePanelControl panel = Add<LevelAndScenePanelControl>("LevelAndScenePanelControl", ui);
		// The same level list that LevelSelectScene builds is built here under the panel and then
		// deactivated. Find skips it while it is inactive.
		panel.levelPanel = LevelList(panel.transform);
		panel.levelPanel.SetActive(false);
	}

	static T Scroller<T>(string name, Transform parent, out EnhancedScroller scroller) where T : Component
	{
		// The EnhancedScroller goes out through the out parameter, and the control component added
		// beside it is returned.
		scroller = Add<EnhancedScroller>(name, parent);
		return scroller.gameObject.AddComponent<T>();
	}

	// A paint or wheel cell: its colour, lock and price.
	static CarItemsView ItemCell(string name)
	{
		GameObject p = Host.NewPrefab(name);
		CarItemsView c = p.AddComponent<CarItemsView>();
		// The cell's "button" field is an Image on the template root. The colour and lock images
		// are children, and the price text sits under the lock so it is grouped with it.
		c.button = p.AddComponent<Image>();
		c.paintColor = Img("Color", p.transform);
		c.carlock = Img("Lock", p.transform);
		c.needmoney = Txt("Price", c.carlock.transform);
		// Both frame arrays are left empty, so these cells have no selection frames at all.
		c.selectedFrame = new Image[0];
		c.unSelectFrame = new Image[0];
		return c;
	}

	// ---- LevelSelect (its own scene, and the hidden panel of the Garage) ----
	static void LevelSelectScene()
	{
		// Standalone, the list is a child of a plain Canvas, with no panel to hide it.
		LevelList(Go("Canvas").transform);
	}

	static GameObject LevelList(Transform parent)
	{
		LevelSelect ls = Add<LevelSelect>("LevelSelect", parent);
		Tween("DayTime", ls.transform, "DayTime");
		ls.maker = Add<LevelListMaker>("Levels", ls.transform);
		// LevelListMaker fills Content from the LevelIcon template assigned below.
		ls.maker.content = Go("Content", ls.maker.transform).transform;
		GameObject icon = Host.NewPrefab("LevelIcon");
		LevelIcon li = icon.AddComponent<LevelIcon>();
		li.levelText = icon.AddComponent<Text>();
		li.lockimage = Img("Lock", icon.transform);
		li.star = Img("Stars", icon.transform);
		// Three star images sit under one "Stars" image on each icon template.
		li.stars = new[] { Img("Star1", li.star.transform), Img("Star2", li.star.transform), Img("Star3", li.star.transform) };
		ls.maker.iconPrefab = icon;
		ls.pageSelect = Add<PageSelect>("Pages", ls.transform);
		PagePoint1 dots = ls.pageSelect.gameObject.AddComponent<PagePoint1>();
		dots.selector = ls.pageSelect;
		// The page-dot sprites exist only as named Sprites; show prints an Image's sprite name, so
		// "PageOn" and "PageOff" are how the current page dot can be told apart.
		dots.choosePoint = new Sprite { name = "PageOn" };
		dots.noChoosePoint = new Sprite { name = "PageOff" };
		return ls.gameObject;
	}

	// ---- ingameDay ----
	static void InGame()
	{
		// The game rule is a scene root, and most objects built below are handed to it through its
		// fields.
		CarParkGameRule rule = Add<CarParkGameRule>("CarParkGameRule");
		Add<SoundsStmosphere>("SoundsStmosphere");
		SmoothFollow cam = Add<SmoothFollow>("Camera");
		cam.datas.Add(new SmoothFollowData { name = "Camera1", positionOffset = new Vector3(0, 3, -6) });
		// Two camera setups are built, and only the second one sets an angle offset (90).
		cam.datas.Add(new SmoothFollowData { name = "Camera2", angleOffset = 90, positionOffset = new Vector3(0, 2, -4) });
		rule.followCamera = cam;

		// The bus: tagged Player, its ParkCube carries BusRoadInfo and the driver's walk points;
		// PartyBus paints its body and swaps the wheel models of its two axles.
		PartyBus bus = Add<PartyBus>("Bus");
		// The body material comes from a Renderer on the bus root itself.
		bus.body = bus.gameObject.AddComponent<Renderer>().material;
		bus.wheelChangers = new PartyBusWheelChanger[2];
		for (int i = 0; i < 2; i++)
		{
			// Index 0 is the front axle and index 1 the rear, each with a single "Wheel" child.
			bus.wheelChangers[i] = Add<PartyBusWheelChanger>(i == 0 ? "FrontWheels" : "RearWheels", bus.transform);
			Go("Wheel", bus.wheelChangers[i].transform);
		}
		GameObject b = bus.gameObject;
		b.tag = "Player";
		b.AddComponent<Rigidbody>();
		// The one RCC_CarControllerV3 instance is shared by the rule, the additional brake and
		// both back lights.
		rule.userCar = b.AddComponent<RCC_CarControllerV3>();
		VehicleAdditionBrake brake = b.AddComponent<VehicleAdditionBrake>();
		brake.targetCar = rule.userCar;
		brake.additionBrakeSpeed = 0.5f;
		for (int i = 0; i < 2; i++)
		{
			// Each light has a SpriteRenderer, so show reports its alpha; isRight is true only for
			// index 1, "BackLightR".
			BackLight l = Add<BackLight>(i == 0 ? "BackLightL" : "BackLightR", b.transform);
			l.gameObject.AddComponent<SpriteRenderer>();
			l.targetCar = rule.userCar;
			l.isRight = i == 1;
			l.darkAlpha = 0.1f;
		}
		// The seat is 1 up and 2 along z from the bus origin, and the mission arrow floats 3 above
		// it.
		rule.driverParent = Go("DriverSeat", b.transform, 0, 1, 2).transform;
		rule.missionArrow = Add<MissionArrow>("MissionArrow", b.transform);
		rule.missionArrow.transform.localPosition = new Vector3(0, 3, 0);
		GameObject cube = Go("ParkCube", b.transform);
		cube.AddComponent<Collider>();
		BusRoadInfo road = rule.busRoadInfo = cube.AddComponent<BusRoadInfo>();
		// Forward points run DoorIn (x 1.2) then DoorOut (x 2.5), both at z 1; there are no
		// backward points.
		road.forwardPointList = new[] { Go("DoorIn", cube.transform, 1.2f, 0, 1).transform, Go("DoorOut", cube.transform, 2.5f, 0, 1).transform };
		road.backwrdPointList = new Transform[0];
		// Far to the side, so a customer beside the door is reached straight from it.
		road.additionHeadLeftPosition = Go("HeadLeft", cube.transform, 10, 0, 4).transform;
		road.additionHeadRightPosition = Go("HeadRight", cube.transform, 10, 0, 4).transform;
		road.additionTrailLeftPosition = Go("TrailLeft", cube.transform, 10, 0, -4).transform;
		road.additionTrailRightPosition = Go("TrailRight", cube.transform, 10, 0, -4).transform;

		// Driver and customer templates; the customer waits with a sound trigger, the driver carries the box.
		GameObject driver = Host.NewPrefab("Driver");
		driver.AddComponent<Animator>();
		// The driver template has an Animator and a PizzaDeliver whose pizza root sits 1 up and
		// 0.4 forward, holding one box image.
		PizzaDeliver deliver = rule.driverPrefab = driver.AddComponent<PizzaDeliver>();
		deliver.pizzaRoot = Go("Pizza", driver.transform, 0, 1, 0.4f);
		Img("PizzaBoxRoot", deliver.pizzaRoot.transform);
		GameObject customer = Host.NewPrefab("Customer");
		customer.AddComponent<Animator>();
		customer.AddComponent<DancePeople>().thankyouSound = "ThankYou";
		// The customer's sound trigger is a child with its own Collider, separate from any
		// collider on the customer itself.
		customer.AddComponent<PizzaCustomer>().soundTrigger = Add<Collider>("SoundTrigger", customer.transform);
		PeoplePrefabLoader loader = rule.peoplePrefabLoader = Add<PeoplePrefabLoader>("PeoplePrefabLoader");
		// The loader's list holds the customer template's DancePeople, plus two pizza sprites
		// named only "Pizza0" and "Pizza1".
		loader.dancePeoplePrefabList.Add(customer.GetComponent<DancePeople>());
		loader.pizzalSpriteList.Add(new Sprite { name = "Pizza0" });
		loader.pizzalSpriteList.Add(new Sprite { name = "Pizza1" });

		// The level: two stops, and the LevelMap its editor commands work on.
		LevelCreator lc = rule.levelCreator = Add<LevelCreator>("LevelCreator");
		lc.startPoint = Go("CarStart", lc.transform).transform;
		lc.startPointInfo = new TransformInfo();
		lc.finalPointInfo = new TransformInfo();
		lc.maxDistanceFarFromStartPoint = 100;
		// The mission count matches the two hand-placed stops built in the loop below.
		lc.missionCount = 2;
		for (int i = 1; i <= 2; i++)
		{
			// Stop 1 is at (0, 0.05, 20) and stop 2 at (20, 0.05, 40), both lifted 0.05 above the
			// ground.
			GameObject stop = Go("GetOnMission" + i, lc.transform, i == 1 ? 0 : 20, 0.05f, i == 1 ? 20 : 40);
			lc.motorGetOnAreaList.Add(Stop(stop.transform));
		}
		LevelMap map = lc.currentLevelMap = Add<LevelMap>("LevelMap");
		for (int i = 0; i < 6; i++)
		{
			// Indexes 0 and 1 become StartPoint1 and StartPoint2, and 2 to 5 become MissionPoint1
			// to MissionPoint4, each at (i*10, 0, i*10); e.g. MissionPoint1 is at (20, 0, 20).
			MotorMissionPoint p = Add<MotorMissionPoint>(i < 2 ? "StartPoint" + (i + 1) : "MissionPoint" + (i - 1), map.transform);
			p.transform.localPosition = new Vector3(i * 10, 0, i * 10);
			(i < 2 ? map.motorStartPointList : map.motorMissionPointList).Add(p);
		}
		map.carStartPointPrefab = Host.NewPrefab("CarStart");
		map.finalPointPrefab = Host.NewPrefab("FinalPoint");
		map.motorGetOnAreaPrefab = Host.NewPrefab("GetOnArea");
		// The get-on area template gets the same stop children as the hand-placed stops, so
		// spawned areas have the same structure.
		Stop(map.motorGetOnAreaPrefab.transform);

		InGameUI(rule);

		// Free mode's checkpoints, shown by the rule in free mode only.
		GameObject free = Go("FreeMode");
		rule.freeModeObjects = new[] { free };
		for (int i = 1; i <= 2; i++)
		{
			Ring r = Add<Ring>("Ring" + i, free.transform);
			// The rings sit at z 10 and z 20. Each one has a Collider for enter/exit commands and
			// its own effect template.
			r.transform.position = new Vector3(0, 0, 10 * i);
			r.gameObject.AddComponent<Collider>();
			r.eatEffect = Host.NewPrefab("RingEffect");
		}

		Parts();
	}

	// A stop as LevelCreator places it: BusParkMission, ParkArea and PeoplePositions on one child,
	// with the centre and four side triggers and two waiting places beside the door.
	static BusParkMission Stop(Transform parent)
	{
		GameObject g = Go("ParkArea", parent);
		BusParkMission m = g.AddComponent<BusParkMission>();
		ParkArea a = g.AddComponent<ParkArea>();
		PeoplePositions pp = m.peoplePositions = g.AddComponent<PeoplePositions>();
		// The centre and all four sides are ParkTriger objects, each with its own Collider.
		a.center = Trigger("Center", g.transform);
		a.Sides = new ParkTriger[4];
		for (int i = 0; i < 4; i++)
			a.Sides[i] = Trigger("Side" + (i + 1), g.transform);
		a.directionParticle = Go("Direction", g.transform).transform;
		for (int i = 0; i < 2; i++)
		{
			// Wait1 is at local (4, 0, -1) and Wait2 at (4, 0, 1); the -90 yaw turns them to face
			// -x, back toward the stop's centre line.
			Transform w = Go("Wait" + (i + 1), g.transform, 4, 0, i * 2 - 1).transform;
			w.localRotation = Quaternion.Euler(0, -90, 0);
			pp.emptyGetInPosition.Add(w);
		}
		return m;
	}

	static ParkTriger Trigger(string name, Transform parent)
	{
		ParkTriger t = Add<ParkTriger>(name, parent);
		t.gameObject.AddComponent<Collider>();
		return t;
	}

	static void InGameUI(CarParkGameRule rule)
	{
		Transform ui = Go("Canvas").transform;
		CarParkUICtrl c = rule.uiCtrl = Add<CarParkUICtrl>("CarParkUICtrl", ui);
		Transform t = c.transform;
		c.gameRule = rule;
		c.gameTimeText = Txt("Time", t);
		c.speedText = Txt("Speed", t);
		c.infoText = Txt("Info", t);
		c.countTotalText = Txt("TotalFee", t);
		c.currentFeeCountText = Txt("CurrentFee", t);
		c.tempCurrentFeeText = Txt("StopFee", t);
		c.blackmask = Go("BlackMask", t);
		c.skipButton = Btn("Skip", t);
		// The skip button calls the rule's OnSkip and starts hidden.
		c.skipButton.onClick.AddListener(rule.OnSkip);
		c.skipButton.gameObject.SetActive(false);

		c.countFeeSlot = Slot("FeeBar", t);
		c.uiStartGradeFeeTexts = new Text[3];
		c.uiStartGradeFeeTransforms = new RectTransform[3];
		for (int i = 0; i < 3; i++)
		{
			// Each grade text's RectTransform is kept in a parallel array, and the names "Star1"
			// to "Star3" in uiStarGradeTween match the UITween objects created beside them.
			c.uiStartGradeFeeTexts[i] = Txt("Grade" + (i + 1), c.countFeeSlot.transform);
			c.uiStartGradeFeeTransforms[i] = c.uiStartGradeFeeTexts[i].rectTransform;
			c.uiStarGradeTween.Add("Star" + (i + 1));
			Tween("Star" + (i + 1), c.countFeeSlot.transform, "Star" + (i + 1));
		}
		// The limit is (-100, 100) and the offset is 40.
		c.uiStartGradeFeeLocalPositionLimit = new Vector2(-100, 100);
		c.fullValueOffset = 40;

		c.complaintSlot = Slot("Complaint", t);
		c.complaintPassagerFaceArray = Faces("PassengerFace", c.complaintSlot.transform);
		c.complaintDriverFaceArray = Faces("DriverFace", c.complaintSlot.transform);
		// These face tweens are named "FaceAngryTween" and "FaceHappyTween", not after their
		// objects.
		c.passagerAngryRectTransform = Tween("FaceAngry", t, "FaceAngryTween").AddComponent<Image>().rectTransform;
		c.passagerHappyRectTransform = Tween("FaceHappy", t, "FaceHappyTween").AddComponent<Image>().rectTransform;
		// Sounds are given by name, two angry and two happy.
		c.passagerAngrySounds = new[] { "Angry1", "Angry2" };
		c.passagerHappySounds = new[] { "Happy1", "Happy2" };

		GameObject anim = Tween("ShowCash", t, "ShowCash");
		// The object's UITween and its GetRewardAnim both use the name "ShowCash", and the Text
		// beside them shows the amount.
		c.ShowCash_FreeMode = anim.AddComponent<GetRewardAnim>();
		c.ShowCash_FreeMode.tweenName = "ShowCash";
		c.ShowCash_FreeMode_Text = anim.AddComponent<Text>();

		// Panels start inactive; each UITween wakes (and registers) when its panel is opened.
		c.pause = Panel("Pause", t, "Pause");
		c.Exit = Panel("Exit", t, "Exit");
		c.fail = Panel("Fail", t, "Fail");
		c.failInfoText = Txt("FailInfo", c.fail.transform);
		// The win panel's tween name is lowercase "win", unlike the object name.
		c.win = Panel("Win", t, "win");
		Transform w = c.win.transform;
		c.starCountText = Txt("Stars", w);
		c.starRatioText = Txt("StarRatio", w);
		c.starBonusText = Txt("StarBonus", w);
		c.goodCountText = Txt("Delivered", w);
		c.goodRatioText = Txt("DeliveredRatio", w);
		c.goodBonusText = Txt("DeliveredBonus", w);
		c.totalBonus = Txt("TotalBonus", w);

		// The control schemes, shown by CtrlChoose and CarParkUICtrl from the saved "CtrlType".
		CtrlChoose cc = Add<CtrlChoose>("CtrlChoose", ui);
		// CarParkUICtrl's control root is the CtrlChoose object.
		c.controlButtonsRoot = cc.transform;
		cc.controlTypes = new GameObject[3];
		cc.yess = new GameObject[3];
		cc.firstSetControlType = Go("FirstChoose", cc.transform);
		cc.hasSetControlType = Go("ChooseAgain", cc.transform);
		for (int i = 0; i < 3; i++)
		{
			cc.controlTypes[i] = Go("Controls" + (i + 1), cc.transform);
			// The scheme objects are children of CtrlChoose, while the three "Yes" marks sit under
			// FirstChoose.
			cc.yess[i] = Go("Yes" + (i + 1), cc.firstSetControlType.transform);
		}
		// This shares the same array instance, so both components see the same three scheme
		// objects.
		c.ctrls = cc.controlTypes;
	}

	static ImageSlot Slot(string name, Transform parent)
	{
		ImageSlot s = Add<ImageSlot>(name, parent);
		// The fill Image is on the slot's own object.
		s.fillImage = s.gameObject.AddComponent<Image>();
		return s;
	}

	// Faces for complaint levels 0 to 3; one is shown at a time.
	static GameObject[] Faces(string name, Transform parent)
	{
		GameObject[] f = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			f[i] = Go(name + i, parent);
			// Every face starts inactive, so none shows until one is switched on.
			f[i].SetActive(false);
		}
		return f;
	}

	static GameObject Panel(string name, Transform parent, string tweenName)
	{
		GameObject g = Tween(name, parent, tweenName);
		// The tween is created first and the panel deactivated afterwards, so the show command
		// lists none of these panels until they are opened.
		g.SetActive(false);
		return g;
	}

	// One each of the level's smaller parts.
	static void Parts()
	{
		ParkingLotControl lot = Add<ParkingLotControl>("ParkingLot");
		Transform t = lot.transform;
		lot.rangeLimit = new Transform[4];
		for (int i = 0; i < 4; i++)
			lot.rangeLimit[i] = Go("Corner" + (i + 1), t, (i % 2) * 10 + (i / 2) * 20, 0, (i % 2) * 10).transform;
		lot.entrance = Add<MiniMapPoint>("LotEntrance", t).transform;
		lot.exit = Add<MiniMapPoint>("LotExit", t).transform;
		lot.entranceDoorTrigger = Add<DoorTrigger>("EntranceDoor", t);
		// Both door triggers get Colliders so enter/exit commands can reach them.
		lot.entranceDoorTrigger.gameObject.AddComponent<Collider>();
		lot.exitDoorTrigger = Add<DoorTrigger>("ExitDoor", t);
		lot.exitDoorTrigger.gameObject.AddComponent<Collider>();
		lot.testRange = Go("TestRange", t, 5, 0, 5);

		GoUpTriger up = Add<GoUpTriger>("GoUpTriger");
		up.gameObject.AddComponent<Collider>();
		// The trigger's car is the GameObject of a "Motor" VehicleController child.
		up.car = Add<VehicleController>("Motor", up.transform).gameObject;

		// The pizza box sits under its own "PartsCanvas" root, and pressing its Button calls
		// OnDelive.
		PizzaBoxItem box = Add<PizzaBoxItem>("PizzaBoxItem", Go("PartsCanvas").transform);
		box.pizzaButton = box.gameObject.AddComponent<Button>();
		box.pizzaButton.onClick.AddListener(box.OnDelive);
		box.leftCountText = Txt("Count", box.transform);
		box.pizzaPreview = Img("Preview", box.transform);
		box.selectFrame = Img("Selected", box.transform).rectTransform;
		box.unSelectFrame = Img("Unselected", box.transform).rectTransform;

		// Each part gets the component it reads placed on the same object: a Renderer, a Light or
		// a Projector child.
		Add<Renderer>("ColorDoor").gameObject.AddComponent<ColorDoor>();
		Add<Light>("LightChange").gameObject.AddComponent<LightChange>();
		Add<Renderer>("Pai").gameObject.AddComponent<Pai>();
		Add<CameraRotate>("CameraRotate");
		LampCull lamp = Add<LampCull>("Lamp");
		lamp.light = Add<Projector>("Projector", lamp.transform);
	}
}
