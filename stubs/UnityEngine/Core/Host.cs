// Stand-in for the Unity player's host side (not Unity's own API): frames, input, trigger contacts and scene building, for the start and the tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static Action<string> BuildScene;   // set by the start; called (inside Build) after a scene load
		public static bool QuitRequested;          // set by Application.Quit
		public static float FrameDelta = 1f / 30f; // unscaled seconds per frame

		public static void Reset() { World.Reset(); }
		public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) World.Frame(); }
		public static void Wait(float seconds)
		{
			double end = Time.ut + seconds;
			while (Time.ut < end - 1e-6) World.Frame();
		}
		public static void PressKey(KeyCode key) { Input.pressed.Add(key); }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void SetButton(string name, bool held) { Input.buttons[name] = held; }
		public static void TriggerEnter(Collider trigger, Collider other) { Trigger(trigger, other, "OnTriggerEnter"); }
		public static void TriggerExit(Collider trigger, Collider other) { Trigger(trigger, other, "OnTriggerExit"); }
		static void Trigger(Collider trigger, Collider other, string message)
		{
			if (!trigger || !trigger.enabled) return;
			World.Send(trigger.gameObject, message, other, SendMessageOptions.DontRequireReceiver);
		}
		public static GameObject NewPrefab(string name)
		{
			GameObject g = new GameObject(name);
			g.template = true;
			return g;
		}
		public static List<GameObject> SceneRoots() { return World.Roots(); }
		// The scene's button (active or not) whose press calls that method of one of the object's components.
		public static UI.Button WiredButton(GameObject target, string method)
		{
			foreach (GameObject r in World.Roots())
				foreach (UI.Button b in r.GetComponentsInChildren<UI.Button>(true))
					foreach (Delegate d in b.onClick.calls?.GetInvocationList() ?? new Delegate[0])
						if (d.Target is Component c && (object)c.go == target && d.Method.Name == method) return b;
			return null;
		}
		// The save kept between runs, as Unity keeps PlayerPrefs on disk (the start keeps it in a file).
		public static string SavedPrefs() { return PlayerPrefs.Saved(); }
		public static void LoadPrefs(string saved) { PlayerPrefs.Load(saved); }
	}
}
