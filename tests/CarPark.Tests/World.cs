using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameDataEditor;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in a fresh world holding one of the start's scenes, as the game runs them.
static class World
{
	public static void Load(string scene)
	{
		Host.Reset();
		Host.BuildScene = Scenes.Build;
		SceneManager.LoadScene(scene);
		Host.Step(2);
	}

	// The active object of that name (a clone's too), as the start's click finds it.
	public static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? GameObject.Find(name + "(Clone)");
	}

	public static void Click(string name, string method)
	{
		Find(name).SendMessage(method);
		Host.Step();
	}

	public static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	public static GDEUserDataData User { get { return Main.Sington().GetUserData(); } }

	// What the game prints while action runs.
	public static string Output(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter sw = new StringWriter();
		Console.SetOut(sw);
		try { action(); }
		finally { Console.SetOut(old); }
		return sw.ToString();
	}
}
