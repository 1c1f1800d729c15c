/*
 * Xunit tests that play the ingameDay scene through the World and Host helpers. They park the bus
 * at stops, advance time, press inputs, and read CarParkGameRule's fees, missions and UI. Load
 * with a set action first builds a fresh world, lets set write saved data or PlayerPrefs into it,
 * then loads the scene again so the writes are read. Park places the bus and fires the stop
 * trigger by hand, Until steps frames up to a cap, and Count tallies sound lines in captured
 * output. Fee asserts fit 100 per stop plus one per second left of the stop's 60 s.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameDataEditor;
using Xunit;

public class InGameTests
{
	static CarParkGameRule Rule { get { return CarParkGameRule.instanse; } }

	/// <summary>
	/// Same keyed lookup as in the Garage tests. The found flag is not checked.
	/// </summary>
	static T Data<T>(string key) where T : IGDEData, new()
	{
		T d;
		Main.Sington().GetGameDate().TryGetCustom(key, out d);
		return d;
	}

	static GDELevelDataData Level(int i) { return Data<GDELevelDataData>("level" + i); }

	static bool Shown(string name) { return World.Find(name) != null; }

	// The ingameDay scene; set (saved data, PlayerPrefs) is done in the fresh world before the scene loads again.
	static void Load(Action set = null)
	{
		World.Load("ingameDay");
		// Without set, the first load is used as it is and no reload happens.
		if (set == null)
			return;
		set();
		SceneManager.LoadScene("ingameDay");
		Host.Step(2);
	}

	// Moves the bus onto stop i and into its centre trigger.
	static void Park(int i)
	{
		// The bus is put exactly on the stop's ParkArea with its rotation, and the enter is
		// reported between the stop's Center collider and the ParkCube collider, so no driving is
		// needed.
		Transform stop = World.Find("GetOnMission" + i).transform.Find("ParkArea");
		Transform bus = World.Find("Bus").transform;
		bus.position = stop.position;
		bus.rotation = stop.rotation;
		Host.TriggerEnter(stop.Find("Center").GetComponent<Collider>(), World.Get<Collider>("ParkCube"));
	}

	// Steps until done (the customer waits at a random place), at most 20 s.
	static void Until(Func<bool> done)
	{
		// 600 steps make the 20 s cap only at 30 steps a second. If done never turns true the loop
		// just ends, and the test's own asserts report it.
		for (int i = 0; i < 600 && !done(); i++)
			Host.Step();
	}

	/// <summary>
	/// Split yields one more piece than there are matches. For example, "a x b x" split on "x"
	/// gives three pieces, so the count is 2.
	/// </summary>
	static int Count(string text, string part) { return text.Split(part).Length - 1; }

	[Fact]
	public void LevelOneRunsFromTheFirstStopToTheWin()
	{
		Load();
		// Naming the get-on sound lets the later Count find exactly one GetOn line.
		Rule.busRoadInfo.deliver.getOnSound = "GetOn";
		Park(1);
		Host.Wait(1);
		Assert.True(Shown("ParkInfo"));
		// About 1 s after parking the park info is up. By 2.1 s it, the Skip button and bus
		// control are all off.
		Host.Wait(1.1f);
		Assert.False(Shown("ParkInfo") || Shown("Skip") || Rule.userCar.canControl);
		// Output is captured while waiting for the first fee, to catch the ThankYou sound played
		// at the hand-over.
		string thanks = World.Output(() => Until(() => Rule.totalFee > 0));
		PizzaDeliver driver = Rule.busRoadInfo.deliver;
		Assert.True(Vector3.Distance(driver.transform.position, Rule.busRoadInfo.currentCustomer.transform.position) < 1);
		Assert.Contains("Sound: ThankYou", thanks);
		Assert.Equal(driver.transform, Rule.followCamera.target);
		// 100 base and 57 of the stop's 60 s left when parked.
		Assert.Equal(157, Rule.totalFee);
		// While waiting for the next mission, one GetOn sound is expected. The driver returns
		// under driverParent, and the camera goes back to the bus.
		Assert.Equal(1, Count(World.Output(() => Until(() => Rule.missionOpen)), "Sound: GetOn"));
		Assert.Equal(Rule.driverParent, driver.transform.parent);
		Assert.Equal(Rule.userCar.transform, Rule.followCamera.target);
		Assert.True(Rule.userCar.canControl && Rule.missionOpen && Rule.missionIndex == 1);
		Assert.Equal("Pizza1", driver.pizzaRoot.GetComponentInChildren<Image>().sprite.name);
		Park(2);
		Until(() => Shown("Win"));
		// Two stops at 157 each give 314. This is expected to earn 3 stars and a 190 bonus, making
		// cash 1000 + 190 = 1190, and to unlock level 2.
		Assert.Equal(314, Rule.totalFee);
		Assert.True(Shown("Win"));
		Assert.Equal("3", World.Get<Text>("Stars").text);
		Assert.Equal("190", World.Get<Text>("TotalBonus").text);
		Assert.Equal(1190, World.User.money);
		Assert.Equal(3, Level(1).nowStars);
		Assert.True(Level(2).isunlcok);
	}

	[Fact]
	public void StopTimeRunOutAngersAndFailsOnce()
	{
		Load();
		Host.Wait(30);
		// At 30 s the fee is 129 or 130, about 100 plus 30 seconds left, allowing for frame
		// timing. At 64 s the time is gone and only the 100 base is left.
		Assert.InRange(Rule.currentFee, 129, 130);
		Host.Wait(34);
		Assert.Equal(100, Rule.currentFee);
		Assert.True(Shown("DriverFace1"));
		// Across the extra 10 s and the direct OpenFail call together, exactly one Fail sound and
		// two Angry sounds are expected.
		string o = World.Output(() => { Host.Wait(10); Rule.uiCtrl.OpenFail(); });
		Assert.True(Shown("DriverFace3") && Shown("Fail"));
		Assert.Equal(1, Count(o, "Sound: Fail"));
		Assert.Equal(2, Count(o, "Sound: Angry"));
		Assert.False(Rule.userCar.canControl);
	}

	[Fact]
	public void LevelFourSkipFinishesTheStop()
	{
		// Level 4 is written before the reload. At 2.1 s after parking it is expected to offer
		// Skip.
		Load(() => World.User.nowlevel = 4);
		Park(1);
		Host.Wait(2.1f);
		Assert.True(Shown("Skip"));
		World.Click("CarParkGameRule", "OnSkip");
		// After the skip, 187 is the fee expected for this stop. The customer's IK weight is back
		// at 1, and the bus drives on mission 1.
		Host.Wait(1.1f);
		Assert.False(Shown("Skip"));
		Assert.Equal(187, Rule.totalFee);
		Assert.Equal(1, Rule.busRoadInfo.currentCustomer.currentIkWeight);
		Assert.True(Rule.userCar.canControl && Rule.missionIndex == 1);
	}

	[Fact]
	public void SkipIsIgnoredOnlyBetweenTheHandOverAndTheWalkBack()
	{
		Load(() => World.User.nowlevel = 4);
		Park(1);
		Until(() => Rule.totalFee > 0);
		int fee = Rule.totalFee;
		PizzaDeliver driver = Rule.busRoadInfo.deliver;
		// Just after the fee is paid, OnSkip leaves the same driver. Once that driver walks to its
		// target, OnSkip swaps in another driver and keeps the fee.
		World.Click("CarParkGameRule", "OnSkip");
		Assert.Same(driver, Rule.busRoadInfo.deliver);
		Until(() => driver.walkToTarget);
		World.Click("CarParkGameRule", "OnSkip");
		Assert.NotSame(driver, Rule.busRoadInfo.deliver);
		Host.Wait(1.1f);
		Assert.False(Shown("Skip"));
		Assert.Equal(fee, Rule.totalFee);
		Assert.True(Rule.userCar.canControl && Rule.missionIndex == 1);
	}

	[Fact]
	public void ThrottleDrivesTheBusToItsUpgradedTopSpeedAndTheBrakeSlowsIt()
	{
		// Upgrade level 2 is written before the reload. Three seconds of full throttle are
		// expected to read 120 and cover more than 50 units on z.
		Load(() => Data<GDECarData>("car1").currentLevel = 2);
		Vector3 start = Rule.userCar.transform.position;
		Host.SetAxis("Vertical", 1);
		Host.Wait(3);
		Assert.Equal("120", World.Get<Text>("Speed").text);
		Assert.True(Rule.userCar.transform.position.z - start.z > 50);
		Host.SetButton("Jump", true);
		Host.Wait(0.5f);
		// velocity times 3.6 turns m/s into km/h. Half a second of Jump braking is expected to
		// bring it under 60.
		Assert.True(Rule.userCar.Rigidbody.velocity.magnitude * 3.6f < 60);
	}

	[Fact]
	public void PauseAndExitOpenAndClose()
	{
		Load();
		CarParkUICtrl ui = Rule.uiCtrl;
		foreach (string p in new[] { "Pause", "Exit" })
		{
			GameObject panel = p == "Pause" ? ui.pause : ui.Exit;
			// A reopen within the close's second cancels it.
			foreach (string m in new[] { "Open", "Close", "Open" })
				World.Click("CarParkUICtrl", m + p);
			// 1.1 s is just past the close's second, so a close that was not cancelled would
			// already have hidden the panel.
			Host.Wait(1.1f);
			Assert.True(panel.activeSelf);
			World.Click("CarParkUICtrl", "Close" + p);
			Host.Wait(1.1f);
			Assert.False(panel.activeSelf);
		}
	}

	[Fact]
	public void LevelOpensOnTheBusCamera()
	{
		Load();
		SmoothFollow cam = Rule.followCamera;
		// Camera1 is expected with no angle offset and a position 3 up and 6 behind. Camera2 has a
		// 90 angle offset.
		Assert.Equal(("Camera1", 0f, new Vector3(0, 3, -6)), (cam.cameraName, cam.angleOffset, cam.positionOffset));
		Assert.Equal(90, cam.ReturnCamera("Camera2").angleOffset);
	}

	[Fact]
	public void ControlChooserShowsTheSavedScheme()
	{
		Load();
		Assert.True(Shown("FirstChoose") && Shown("Controls1"));
		// The -1 default is not returned, so a fresh world has already saved scheme 0. A saved 2
		// brings up the choose-again panel with the third control set.
		Assert.Equal(0, PlayerPrefs.GetInt("CtrlType", -1));
		Load(() => PlayerPrefs.SetInt("CtrlType", 2));
		Assert.True(Shown("ChooseAgain") && Shown("Controls3"));
		Assert.False(Shown("FirstChoose") || Shown("Controls1"));
	}

	static float Alpha(string light) { return World.Get<SpriteRenderer>(light).color.a; }

	[Fact]
	public void BackLightsFollowBrakeAndTurn()
	{
		Load();
		Host.SetButton("Jump", true);
		Host.Wait(1);
		// Braking lights both back lights. Throttle with a right turn keeps the right one lit and
		// dims the left one below 0.11 alpha.
		Assert.True(Alpha("BackLightL") > 0.9f && Alpha("BackLightR") > 0.9f);
		Host.SetButton("Jump", false);
		Host.SetAxis("Vertical", 1);
		Host.SetAxis("Horizontal", 1);
		Host.Wait(1);
		Assert.True(Alpha("BackLightR") > 0.9f && Alpha("BackLightL") < 0.11f);
	}

	[Fact]
	public void BusIsTheSavedCarWithItsLook()
	{
		Load(() =>
		{
			// Car, level and look are written before the reload. The bus is expected to be car2
			// with Paint2 and Wheel3, and level 3 is expected to give a steer angle of 37 and a
			// top speed of 140.
			World.User.nowcar = "car2";
			GDECarData car = Data<GDECarData>("car2");
			car.currentLevel = 3;
			car.nowpaint = Data<GDEItemData>("car2_Paint2");
			car.nowwheel = Data<GDEItemData>("car2_Wheel3");
		});
		PartyBus bus = World.Get<PartyBus>("Bus");
		Assert.Equal("car2", bus.CarName);
		Assert.Equal("Paint2", bus.body.GetTexture("_MainTex").name);
		Assert.Equal("Wheel3", bus.wheelChangers[1].currentWheel.name);
		Assert.Equal(37, Rule.userCar.steerAngle);
		Assert.Equal(140, Rule.userCar.maxspeed);
		// Rings are expected only in free mode, so Ring1 is absent here.
		Assert.False(Shown("Ring1"));
	}

	[Fact]
	public void RingPaysOnceInFreeMode()
	{
		Load(() => PlayerPrefs.SetInt("IsFreeMode", 1));
		Assert.False(Shown("ParkArea"));
		Collider ring = World.Get<Collider>("Ring1"), cube = World.Get<Collider>("ParkCube");
		// The trigger fires twice before the step, yet the ring pays once, 1000 to 1100, and goes
		// away.
		Host.TriggerEnter(ring, cube);
		Host.TriggerEnter(ring, cube);
		Host.Step();
		Assert.Equal(1100, World.User.money);
		Assert.False(Shown("Ring1"));
		Assert.Equal("+100", World.Get<Text>("ShowCash").text);
		Assert.True(World.Get<UITween>("ShowCash").isShow);
		// The +100 text is up at once and hidden again within 1.5 s.
		Host.Wait(1.5f);
		Assert.False(World.Get<UITween>("ShowCash").isShow);
	}

	[Fact]
	public void ComplaintLevelCountsTheValuesPassed()
	{
		Load();
		// Running totals of 30, 30.5 and 90.5 are expected to give levels 0, 1 and 3.
		Rule.AddComplaint(30);
		Assert.Equal(0, Rule.GetCurrentComplaintLevel());
		Rule.AddComplaint(0.5f);
		Assert.Equal(1, Rule.GetCurrentComplaintLevel());
		Rule.AddComplaint(60);
		Assert.Equal(3, Rule.GetCurrentComplaintLevel());
	}

	// Stars at each threshold (over, as the bar's star tweens), best stars and fee kept; level 40 has no next.
	[Theory]
	[InlineData(1, 200, 0)]
	[InlineData(1, 201, 1)]
	[InlineData(1, 241, 2)]
	[InlineData(1, 281, 3)]
	[InlineData(40, 1061, 3)]
	public void WinPaysStarsAndUnlocksTheNext(int level, int fee, int stars)
	{
		Load(() =>
		{
			World.User.nowlevel = level;
			Level(level).nowStars = 2;
			Level(level).MaxFeeRecord = 240;
		});
		// The fee is set and Win is called without playing. With a saved best of 2 stars and 240
		// fee, the kept values are the larger of old and new.
		Rule.totalFee = fee;
		Rule.Win();
		GDELevelDataData l = Level(level);
		Assert.Equal(Math.Max(stars, 2), l.nowStars);
		Assert.Equal(Math.Max(fee, 240), l.MaxFeeRecord);
		// Pay is stars times the level's money plus twice its exItemMoney. For example, fee 201
		// gives 1 star, so cash becomes 1000 + money + 2 * exItemMoney.
		Assert.Equal(1000 + stars * l.money + 2 * l.exItemMoney, World.User.money);
		// Level 40 is last, so level 41 must be null or locked.
		Assert.Equal(level < 40, Level(level + 1) != null && Level(level + 1).isunlcok);
		Assert.True(Shown("Win") && !Shown("Fail"));
	}
}
