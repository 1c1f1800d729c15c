/*
 * Loads the day scene for each test, drives one game part through World lookups and Host input,
 * frames or time, and asserts on its fields and components: lot doors and mini map points, the
 * park range check, the ride trigger, the pizza box, random pickers, the wheel changer, the extra
 * brake and looping effects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using Xunit;

public class PartsTests
{
	/// <summary>
	/// Records the name of each notification it receives, in order; its methods are private and are
	/// reached by message name.
	/// </summary>
	class Rider : MonoBehaviour
	{
		public List<string> got = new List<string>();
		void RideCar() { got.Add("RideCar"); }
		void UnRideCar() { got.Add("UnRideCar"); }
	}

	/// <summary>
	/// Used as the other collider in the trigger tests.
	/// </summary>
	static Collider Bus { get { return World.Get<Collider>("ParkCube"); } }

	[Fact]
	public void ParkingLotDoorsRemoveTheirMiniMapPoints()
	{
		World.Load("ingameDay");
		ParkingLotControl lot = World.Get<ParkingLotControl>("ParkingLot");
		Assert.False(World.Get<MiniMapPoint>("LotEntrance").enabled);
		Assert.False(World.Get<MiniMapPoint>("LotExit").enabled);
		Host.TriggerEnter(World.Get<Collider>("EntranceDoor"), Bus);
		Host.Step();
		// World.Get would throw if the object were gone, so null means the point's component was
		// removed from an object that still exists.
		Assert.Null(World.Get<MiniMapPoint>("LotEntrance"));
		Assert.NotNull(World.Get<MiniMapPoint>("LotExit"));
		lot.ToggleDoorTrigger(false);
		Host.Step();
		Assert.Null(World.Get<MiniMapPoint>("LotExit"));
		// Once removed, the exit point cannot be shown again.
		Assert.False(lot.ToggleExitMiniMapPoint(true));
	}

	[Fact]
	public void ParkAreaInParkingLotChecksEachCornerPairInAnyOrder()
	{
		World.Load("ingameDay");
		ParkingLotControl lot = World.Get<ParkingLotControl>("ParkingLot");
		Transform t = lot.testRange.transform;
		t.position = new Vector3(25, 3, 5);
		Assert.True(lot.IsParkAreaInParkingLot(t));
		t.position = new Vector3(15, 0, 5);
		Assert.False(lot.IsParkAreaInParkingLot(t));
		t.position = new Vector3(5, 0, 5);
		// With the corners swapped, (5, 0, 5) still counts as inside, so corner order does not
		// matter.
		lot.rangeLimit[0].position = new Vector3(10, 0, 10);
		lot.rangeLimit[1].position = Vector3.zero;
		Assert.True(lot.IsParkAreaInParkingLot(t));
	}

	[Fact]
	public void GoUpTrigerRidesAfterTheFadeAndUnrides()
	{
		World.Load("ingameDay");
		GoUpTriger up = World.Get<GoUpTriger>("GoUpTriger");
		VehicleController motor = World.Get<VehicleController>("Motor");
		motor.isCanUse = false;
		Rider r = up.gameObject.AddComponent<Rider>();
		NotificationCenter.DefaultCenter.AddObserver(r, "RideCar");
		NotificationCenter.DefaultCenter.AddObserver(r, "UnRideCar");
		Host.PressKey(KeyCode.V);
		// The ride waits: the motor is still unusable at 0.5 s and usable by 1.1 s.
		Host.Wait(0.5f);
		Assert.False(motor.isCanUse);
		Host.Wait(0.6f);
		Assert.True(motor.isCanUse);
		Host.PressKey(KeyCode.C);
		Host.Wait(1.1f);
		Assert.False(motor.isCanUse);
		// Both notifications reach the observer in key press order.
		Assert.Equal(new[] { "RideCar", "UnRideCar" }, r.got);
		Host.TriggerEnter(up.GetComponent<Collider>(), Bus);
		Assert.True(up.havePeople);
		Host.TriggerExit(up.GetComponent<Collider>(), Bus);
		Assert.False(up.havePeople);
	}

	[Fact]
	public void PizzaBoxItemFillsSelectsAndDelivers()
	{
		World.Load("ingameDay");
		PizzaBoxItem box = World.Get<PizzaBoxItem>("PizzaBoxItem");
		Sprite s = new Sprite { name = "P" };
		int raised = 0;
		box.onDeliverEvent.AddListener(() => raised++);
		box.FillInfo(1, s, 3);
		Assert.Equal("3", box.leftCountText.text);
		Assert.Same(s, box.pizzaPreview.sprite);
		Assert.False(box.pizzaButton.enabled);
		box.ToggleSelect(true);
		Assert.True(box.pizzaButton.enabled);
		Assert.Equal(Vector3.one, box.selectFrame.localScale);
		Assert.Equal(Vector3.zero, box.unSelectFrame.localScale);
		// Delivering lowers the shown count from 3 to 2, fires the event once and turns the button
		// off.
		box.OnDelive();
		Assert.Equal("2", box.leftCountText.text);
		Assert.Equal(1, raised);
		Assert.False(box.pizzaButton.enabled);
	}

	[Fact]
	public void PositionsAndCustomersAreHandedOutWithoutRepeats()
	{
		World.Load("ingameDay");
		PeoplePositions pp = World.Get<LevelCreator>("LevelCreator").motorGetOnAreaList[0].peoplePositions;
		Transform used = pp.usedGetInPositionList[0];
		// One position is already used, so the only pick is the other one, and then none is left.
		Transform left = pp.RandomGetInPosition();
		Assert.NotNull(left);
		Assert.NotSame(used, left);
		Assert.Null(pp.RandomGetInPosition());
		PeoplePrefabLoader l = World.Get<PeoplePrefabLoader>("PeoplePrefabLoader");
		DancePeople a = l.usedDancePeoplePrefabList[0], b = Host.NewPrefab("B").AddComponent<DancePeople>();
		l.usedDancePeoplePrefabList.Clear();
		l.dancePeoplePrefabList = new List<DancePeople> { a, b };
		// With two prefabs, two picks differ, and the test expects a third pick to still succeed
		// with one entry left in the used list.
		Assert.NotSame(l.RandomDancePeoplePrefab(), l.RandomDancePeoplePrefab());
		Assert.NotNull(l.RandomDancePeoplePrefab());
		Assert.Single(l.usedDancePeoplePrefabList);
	}

	[Fact]
	public void WheelChangerSwapsOnlyANewFoundWheel()
	{
		World.Load("ingameDay");
		PartyBusWheelChanger w = World.Get<PartyBusWheelChanger>("FrontWheels");
		GDEItemData item;
		Main.Sington().GetGameDate().TryGetCustom("car1_Wheel2", out item);
		w.UpdateWheel(item);
		Host.Step();
		GameObject wheel = w.currentWheel;
		Assert.Equal("Wheel2", wheel.name);
		Assert.Equal(1, w.transform.childCount);
		w.UpdateWheel(item);
		Assert.Same(wheel, w.currentWheel);
		item.resouce = "Missing";
		// A missing resource leaves the current wheel and the child count unchanged.
		w.UpdateWheel(item);
		Host.Step();
		Assert.Same(wheel, w.currentWheel);
		Assert.Equal(1, w.transform.childCount);
	}

	[Fact]
	public void AdditionBrakeSlowsABrakingCarAboveTheMinimumOnly()
	{
		World.Load("ingameDay");
		RCC_CarControllerV3 car = World.Get<RCC_CarControllerV3>("Bus");
		Host.SetButton("Jump", true);
		// Below the minimum only the car's own brake acts.
		car.Rigidbody.velocity = car.transform.forward * 10;
		Host.Step();
		float own = 10 - car.Rigidbody.velocity.magnitude;
		car.Rigidbody.velocity = car.transform.forward * 30;
		Host.Step();
		// Expected speed is 30 minus the own-brake loss measured at 10, times 1 - 10 * 0.5 / 30 =
		// 5/6; a loss of 1 would give 29 * 5/6 ≈ 24.167.
		Assert.Equal((30 - own) * (1 - 10 * 0.5f / 30), car.Rigidbody.velocity.magnitude, 3);
	}

	[Fact]
	public void LoopingEffectsChangeOverTime()
	{
		World.Load("ingameDay");
		Material door = World.Get<Renderer>("ColorDoor").material, pai = World.Get<Renderer>("Pai").material;
		Light light = World.Get<Light>("LightChange");
		Color d = door.color, p = pai.color, l = light.color;
		Host.Wait(0.2f);
		Assert.NotEqual(d, door.color);
		Assert.NotEqual(p, pai.color);
		Assert.NotEqual(l, light.color);
		Transform cam = World.Find("CameraRotate").transform;
		float y = cam.eulerAngles.y;
		Host.Wait(1);
		// Yaw grows by about 10 degrees per second; precision 0 compares the values rounded to
		// whole numbers.
		Assert.Equal(10, cam.eulerAngles.y - y, 0);
	}
}
