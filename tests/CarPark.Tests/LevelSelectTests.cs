/*
 * Xunit tests for the level list, page dots, icon clicks and day/night toggle. These are reached
 * straight from the LevelSelect scene or through Play in the Garage. Open loads a scene, lets
 * setup change saved data, then loads it again and steps two frames so the data is read. Level
 * reads a level's record through Main, and setup writes to the same records.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameDataEditor;
using Xunit;

public class LevelSelectTests
{
	static GDELevelDataData Level(int n) { return Main.Sington().GetNowLevelData(n); }

	static LevelIcon Icon(int n) { return World.Get<LevelIcon>("Level" + n); }

	static string Scene { get { return Application.loadedLevelName; } }

	// The scene loaded again after setup changed the saved data.
	static void Open(string scene, Action setup)
	{
		World.Load(scene);
		setup();
		SceneManager.LoadScene(scene);
		Host.Step(2);
	}

	/// <summary>
	/// In these tests, Play shows the level list while the Garage stays the loaded scene, as the
	/// click test's scene asserts show.
	/// </summary>
	static void StoryPanel(Action setup)
	{
		Open("Garage", setup);
		World.Click("Garage", "Play");
	}

	/// <summary>
	/// Data as after winning level 1 with two stars: level 2 unlocked, level 3 still locked.
	/// </summary>
	static void AfterLevel1Won()
	{
		Level(1).nowStars = 2;
		Level(2).isunlcok = true;
	}

	[Fact]
	public void PlayListsEveryLevelWithLockAndStars()
	{
		StoryPanel(AfterLevel1Won);
		Assert.Equal(40, World.Get<LevelListMaker>("Levels").content.childCount);
		Assert.Equal(40, Icon(40).level);
		Assert.Equal("1", Icon(1).levelText.text);
		Assert.False(Icon(1).lockimage.enabled);
		// Two of level 1's three stars are shown, matching nowStars 2. Locked level 3 shows its
		// lock and a star at zero scale.
		Assert.Equal(new[] { true, true, false }, Array.ConvertAll(Icon(1).stars, s => s.enabled));
		Assert.False(Icon(2).islock);
		Assert.True(Icon(3).lockimage.enabled);
		Assert.Equal(Vector3.zero, Icon(3).star.transform.localScale);
	}

	[Fact]
	public void OpensOnTheCurrentPageWithOneDotAPage()
	{
		// Level 15 lands on page 1 of four, with one dot lit.
		StoryPanel(() => World.User.nowlevel = 15);
		Host.Wait(0.2f);
		PagePoint1 dots = World.Get<PagePoint1>("Pages");
		Assert.Equal(1, dots.selector.nowPage);
		Assert.Equal(new[] { "PageOff", "PageOn", "PageOff", "PageOff" }, dots.points.ConvertAll(p => p.sprite.name).ToArray());
		// Rebuilt, the dots are the new ones alone.
		dots.Creat();
		Host.Step();
		Assert.Equal(new[] { "PageOff", "PageOn", "PageOff", "PageOff" }, dots.points.ConvertAll(p => p.sprite.name).ToArray());
	}

	[Fact]
	public void PageOfFirstMiddleAndLastLevel()
	{
		// The cases fit (level - 1) / 10 in integer division: 1 and 10 give 0, 11 gives 1, and 40
		// gives 3.
		foreach (int[] c in new[] { new[] { 1, 0 }, new[] { 10, 0 }, new[] { 11, 1 }, new[] { 40, 3 } })
		{
			Open("LevelSelect", () => World.User.nowlevel = c[0]);
			Assert.Equal(c[1], World.Get<PageSelect>("Pages").nowPage);
		}
	}

	[Fact]
	public void IconClickStartsOnlyAnUnlockedLevel()
	{
		StoryPanel(AfterLevel1Won);
		// Clicking locked level 3 plays the click sound but keeps nowlevel 1 and the Garage. Level
		// 2 becomes current and goes through Loading to ingameDay within 1.5 s.
		string said = World.Output(() => World.Click("Level3", "OnClick"));
		Assert.Contains("Sound: Menu_Click01", said);
		Assert.Equal(1, World.User.nowlevel);
		Assert.Equal("Garage", Scene);

		World.Click("Level2", "OnClick");
		Assert.Equal(2, World.User.nowlevel);
		Assert.Equal("Loading", Scene);
		Host.Wait(1.5f);
		Assert.Equal("ingameDay", Scene);
	}

	[Fact]
	public void DayNightTogglesOncePerTweenAndIsKept()
	{
		World.Load("LevelSelect");
		// The first click switches to night and starts the DayTime tween. A second click during
		// that tween is expected to change nothing.
		World.Click("LevelSelect", "ToggleDayAndNight");
		Assert.False(World.User.isDayTime);
		Assert.True(UITween.GetIsTweening("DayTime"));
		World.Click("LevelSelect", "ToggleDayAndNight");
		Assert.False(World.User.isDayTime);
		Host.Wait(0.5f);
		Assert.False(World.Get<UITween>("DayTime").isShow);

		// Back returns to the Garage through Loading. Reopening the list keeps night, with DayTime
		// at zero scale and no tween running.
		World.Click("LevelSelect", "Back");
		Assert.Equal("Loading", Scene);
		Host.Wait(1.5f);
		Assert.Equal("Garage", Scene);
		World.Click("Garage", "Play");
		Assert.False(World.User.isDayTime);
		Assert.False(UITween.GetIsTweening("DayTime"));
		Assert.Equal(Vector3.zero, World.Find("DayTime").transform.localScale);
	}
}
