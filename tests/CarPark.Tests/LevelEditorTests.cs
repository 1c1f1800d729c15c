/*
 * Xunit tests for the LevelCreator in a fresh ingameDay world. CreateLevel places a start point
 * and GetOnMission stops from the current LevelMap's mission points, SaveLevelInfo stores the
 * layout, ClearLevel removes the created children, and InstantiateLevel rebuilds them from what
 * was saved. Stops reads each stop's position from the parent of its get-on area.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelEditorTests
{
	static LevelCreator Lc()
	{
		World.Load("ingameDay");
		return World.Get<LevelCreator>("LevelCreator");
	}

	static Vector3[] Stops(LevelCreator lc)
	{
		return lc.motorGetOnAreaList.Select(m => m.transform.parent.position).ToArray();
	}

	[Fact]
	public void CreateLevelPutsTheStartAndStopsOnDistinctPoints()
	{
		LevelCreator lc = Lc();
		World.Click("LevelCreator", "CreateLevel");
		Vector3[] points = lc.currentLevelMap.motorMissionPointList.Select(p => p.transform.position).ToArray();
		Vector3[] stops = Stops(lc);
		Assert.Equal(2, stops.Distinct().Count());
		// Stops sit at groundHeight, so the match against mission points uses y 0, which the
		// points are expected to have.
		Assert.All(stops, s => Assert.Contains(new Vector3(s.x, 0, s.z), points));
		Assert.All(stops, s => Assert.Equal(lc.groundHeight, s.y));
		Assert.Equal(new[] { "GetOnMission1", "GetOnMission2" }, lc.motorGetOnAreaList.Select(m => m.transform.parent.name));
		Assert.All(lc.motorGetOnAreaList, m => Assert.Equal(lc.transform, m.transform.parent.parent));
		Assert.Same(lc.transform, lc.startPoint.parent);
		Assert.Equal(lc.groundHeight, lc.startPoint.position.y);
		// Three children: the start point and the two GetOnMission objects.
		Assert.Equal(3, lc.transform.childCount);
	}

	[Fact]
	public void CreateLevelWithTooFewPointsLogsAndMakesNone()
	{
		LevelCreator lc = Lc();
		// Five missions need more distinct points than the map offers, so CreateLevel logs the
		// error and adds no stop.
		lc.missionCount = 5;
		string output = World.Output(() => World.Click("LevelCreator", "CreateLevel"));
		Assert.Contains("Error Not Enough MissionPoints", output);
		Assert.Empty(lc.motorGetOnAreaList);
		Assert.Null(World.Find("GetOnMission1"));
	}

	[Fact]
	public void SavedLevelIsRebuiltOnceAfterClearAndWithoutAFinalPoint()
	{
		LevelCreator lc = Lc();
		World.Click("LevelCreator", "CreateLevel");
		// A final point set before saving is expected back at zero after the save, and a rebuilt
		// level has no final point.
		lc.finalPointInfo.position = Vector3.one;
		World.Click("LevelCreator", "SaveLevelInfo");
		Vector3 start = lc.startPoint.position;
		Vector3[] stops = Stops(lc);
		Assert.Equal(Vector3.zero, lc.finalPointInfo.position);
		World.Click("LevelCreator", "ClearLevel");
		Assert.Equal(0, lc.transform.childCount);
		World.Click("LevelCreator", "InstantiateLevel");
		// Calling it twice must still leave three children, so a second call does not add another
		// set.
		World.Click("LevelCreator", "InstantiateLevel");
		Assert.Equal(start, lc.startPoint.position);
		Assert.Equal(stops, Stops(lc));
		Assert.Null(lc.finalPoint);
		Assert.Equal(3, lc.transform.childCount);
	}

	[Fact]
	public void HideAllAreaHidesEachStop()
	{
		LevelCreator lc = Lc();
		World.Click("LevelCreator", "CreateLevel");
		World.Click("LevelCreator", "HideAllArea");
		Assert.All(lc.motorGetOnAreaList, m => Assert.False(m.gameObject.activeSelf));
		Assert.All(lc.motorGetOnAreaList, m => Assert.True(m.transform.parent.gameObject.activeSelf));
	}

	[Fact]
	public void AvailablePointsKeepTheDistanceAndTheSpacing()
	{
		LevelMap map = Lc().currentLevelMap;
		var pts = map.motorMissionPointList;
		// With limits 60 and 15 from the first start point, only points 0 and 2 qualify. With no
		// transform and zero limits, every point is kept in order.
		Assert.Equal(new[] { pts[0], pts[2] }, map.GetAvailableMotorMissionPointList(pts, map.motorStartPointList[0].transform, 60, 15));
		Assert.Equal(pts, map.GetAvailableMotorMissionPointList(pts, null, 0, 0));
	}
}
