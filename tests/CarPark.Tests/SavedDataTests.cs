/*
 * Checks saved data served by Main's singleton: schema keys in file order, a level's fields,
 * changes read back, reset to defaults, and a car's paint and wheel kept by key.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using Xunit;

public class SavedDataTests
{
	/// <summary>
	/// Resets the host before taking the singleton, so each test starts from a fresh host.
	/// </summary>
	static Main M()
	{
		Host.Reset();
		return Main.Sington();
	}

	[Fact]
	public void LoadsKeysBySchemaInFileOrderAndALevelsFields()
	{
		Main m = M();
		// Keys keep file order, so car3 follows car5.
		Assert.Equal(new[] { "car1", "car2", "car4", "car5", "car3", "car6", "car7", "car8" }, m.GetKeysBySchema("Car"));
		Assert.Equal(40, m.GetKeysBySchema("LevelData").Count);
		GDELevelDataData l = m.GetNowLevelData(1);
		Assert.True(l.isunlcok);
		Assert.Equal(200, l.g1stFee);
		Assert.Equal(1f, l.TimeLeftRewardRatio);
		Assert.Equal(new List<int> { 60, 60 }, l.missionTimeList);
		Assert.False(m.GetNowLevelData(2).isunlcok);
		Assert.Equal(0.3f, m.GetUserData().nightTimeBrakeAlpha);
	}

	[Fact]
	public void AChangeIsReadBackByANewInstanceAndResetBringsBackTheDefault()
	{
		Main m = M();
		GDEUserDataData u = m.GetUserData();
		u.money = 1234;
		u.nowcar = "car2";
		u.isDayTime = false;
		u.nightTimeBrakeAlpha = 0.5f;
		GDELevelDataData l = m.GetNowLevelData(3);
		l.nowStars = 2;
		// The list is edited in place, then Set_missionTimeList is called before it is read back.
		l.missionTimeList[0] = 5;
		l.Set_missionTimeList();
		u = m.GetUserData();
		Assert.Equal(1234, u.money);
		Assert.Equal("car2", u.nowcar);
		Assert.False(u.isDayTime);
		Assert.Equal(0.5f, u.nightTimeBrakeAlpha);
		Assert.Equal(2, m.GetNowLevelData(3).nowStars);
		Assert.Equal(new List<int> { 5, 60 }, m.GetNowLevelData(3).missionTimeList);
		// The default 0 comes back through both the held object and a fresh fetch.
		l.Reset_nowStars();
		Assert.Equal(0, l.nowStars);
		Assert.Equal(0, m.GetNowLevelData(3).nowStars);
	}

	[Fact]
	public void ACarsItemsAreSavedByKey()
	{
		GDECarData car = M().GetAllItems<GDECarData>("Car")[0];
		car.nowpaint = car.paint_list[2];
		car.paint_list[2].isunlcok = true;
		car = Main.Sington().GetAllItems<GDECarData>("Car")[0];
		// A newly fetched list shows the chosen paint by key, while the wheel keeps its default.
		Assert.Equal("car1_Paint3", car.nowpaint.Key);
		Assert.Equal("Paint3", car.nowpaint.resouce);
		Assert.True(car.nowpaint.isunlcok);
		Assert.Equal("car1_Wheel1", car.nowwheel.Key);
		Assert.Equal(5, car.wheel_list.Count);
	}
}
