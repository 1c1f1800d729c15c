// Replacement for WelbeVel's Singleton and MoreGamesManager: prints the page it would open.
using UnityEngine;

namespace WelbeVel.Common
{
	public class Singleton<T> where T : class, new()
	{
		static T instance;

		public static T GetInstance()
		{
			if (instance == null) instance = new T();
			return instance;
		}
	}
}

public class MoreGamesManager : WelbeVel.Common.Singleton<MoreGamesManager>
{
	public void Show()
	{
		Debug.Log("MoreGames: open the more-games list");
	}

	public void GoToPublisherPage()
	{
		Debug.Log("MoreGames: open the publisher's page");
	}
}
