using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EnhancedUI.EnhancedScroller;

// The host's part: builds the scenes, steps frames and carries out typed commands.
public static class Program
{
	// The save, kept between runs in the working directory as Unity keeps PlayerPrefs.
	const string SaveFile = "PlayerPrefs.txt";

	public static void Main()
	{
		Host.BuildScene = Scenes.Build;
		if (File.Exists(SaveFile))
			Host.LoadPrefs(File.ReadAllText(SaveFile));
		// The load happens at the first frame's end; the second runs the scene's Start.
		SceneManager.LoadScene("Cover");
		Frame();
		Frame();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0)
				continue;
			if (a[0] == "quit")
				break;
			Console.WriteLine("> " + line.Trim());
			try
			{
				string why = Run(a);
				if (why != null)
					Console.WriteLine(why);
			}
			catch (Exception e)
			{
				Console.WriteLine(a[0] + " failed: " + Why(e));
			}
			if (!Host.QuitRequested)
				Frame();
		}
		File.WriteAllText(SaveFile, Host.SavedPrefs());
	}

	// One frame; a script's exception is told and the run goes on.
	static void Frame()
	{
		try { Host.Step(); }
		catch (Exception e) { Console.WriteLine("frame error: " + Why(e)); }
	}

	static string Why(Exception e) => e.GetBaseException().GetType().Name + ": " + e.GetBaseException().Message;

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static string Run(string[] a)
	{
		int need = a[0] switch { "click" or "drag" or "axis" or "button" or "enter" or "exit" => 3, "move" => 5, "press" or "key" or "wait" => 2, "show" => 1, _ => -1 };
		if (need < 0)
			return "unknown command: " + a[0] + " (click, press, drag, key, axis, button, enter, exit, move, wait, show, quit)";
		if (a.Length < need)
			return a[0] + ": too few arguments";
		GameObject go = null;
		if (a[0] != "key" && a[0] != "wait" && a[0] != "axis" && a[0] != "button" && a.Length > 1)
		{
			go = Find(a[1]);
			if (go == null)
				return "no active object named " + a[1];
		}
		switch (a[0])
		{
			case "click":
				if (!HasMethod(go, a[2]))
					return a[1] + " has no method " + a[2];
				// The store's answers: only a paid purchase runs them, and billing here answers unpaid.
				if (a[2] == "BuySucceeded" || a[2] == "GetFirstPurchaseReward" || a[2] == "firstPurchaseReward")
					return a[2] + " is the store's answer to a paid purchase; billing here answers unpaid";
				Button wired = Host.WiredButton(go, a[2]);
				if (wired != null)
					return a[1] + " " + a[2] + " is the press of the button " + wired.name + " (press " + wired.name + ")";
				// A pointer handler is handed the press's event.
				if (a[2] == "OnPointerUp")
					go.SendMessage(a[2], new UnityEngine.EventSystems.PointerEventData());
				else
					go.SendMessage(a[2]);
				break;
			case "press":
				Button b = go.GetComponent<Button>();
				if (b == null)
					return a[1] + " has no Button";
				b.OnPointerClick(new UnityEngine.EventSystems.PointerEventData());
				break;
			case "drag":
				EnhancedScroller sc = go.GetComponent<EnhancedScroller>();
				if (sc == null)
					return a[1] + " has no EnhancedScroller";
				int i = int.Parse(a[2]);
				if (sc.Delegate == null || i < 0 || i >= sc.Delegate.GetNumberOfCells(sc))
					return a[1] + ": no cell " + a[2];
				sc.EndDrag(i);
				break;
			case "key":
				KeyCode k;
				if (!Enum.TryParse(a[1], true, out k))
					return "unknown key " + a[1];
				Host.PressKey(k);
				break;
			case "axis":
				Host.SetAxis(a[1], F(a[2]));
				break;
			case "button":
				Host.SetButton(a[1], a[2] == "1");
				break;
			case "enter":
			case "exit":
				GameObject t = Find(a[2]);
				if (t == null)
					return "no active object named " + a[2];
				Collider c = go.GetComponent<Collider>(), tc = t.GetComponent<Collider>();
				if (c == null || tc == null)
					return (c == null ? a[1] : a[2]) + " has no Collider";
				if (a[0] == "enter")
					Host.TriggerEnter(tc, c);
				else
					Host.TriggerExit(tc, c);
				break;
			case "move":
				go.transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4]));
				break;
			case "wait":
				Host.Wait(F(a[1]));
				break;
			case "show":
				Console.WriteLine("scene " + Application.loadedLevelName);
				if (go != null)
					Show(go.transform, 0);
				else
					foreach (GameObject r in Host.SceneRoots())
						if (r.activeSelf)
							Show(r.transform, 0);
				break;
		}
		return null;
	}

	static bool HasMethod(GameObject go, string name)
	{
		foreach (MonoBehaviour b in Own<MonoBehaviour>(go))
			for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				if (t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) != null)
					return true;
		return false;
	}

	// The components on this object itself.
	static List<T> Own<T>(GameObject go) where T : Component
	{
		List<T> l = new List<T>();
		foreach (T c in go.GetComponentsInChildren<T>(true))
			if (c.gameObject == go)
				l.Add(c);
		return l;
	}

	// The first active object (scene order, depth first) named as the last part of the path,
	// "(Clone)" allowed, whose parents match the path's earlier parts.
	static GameObject Find(string path)
	{
		string[] parts = path.Split('/');
		foreach (GameObject r in Host.SceneRoots())
		{
			GameObject g = Find(r.transform, parts);
			if (g != null)
				return g;
		}
		return null;
	}

	static GameObject Find(Transform t, string[] parts)
	{
		if (!t.gameObject.activeSelf)
			return null;
		if (Is(t, parts[parts.Length - 1]))
		{
			Transform p = t.parent;
			int i = parts.Length - 2;
			for (; i >= 0 && p != null && Is(p, parts[i]); i--)
				p = p.parent;
			if (i < 0)
				return t.gameObject;
		}
		for (int i = 0; i < t.childCount; i++)
		{
			GameObject g = Find(t.GetChild(i), parts);
			if (g != null)
				return g;
		}
		return null;
	}

	static bool Is(Transform t, string name) => t.name == name || t.name == name + "(Clone)";

	// One line an object: name, its Texts' text, the UITweens shown, an Animator's state, an
	// Image's sprite and fill ("(off)" when disabled), a Slider's value, a light's or material's
	// colour; "(hidden)" for a zero scale (a hidden tween), whose children are skipped.
	static void Show(Transform t, int depth)
	{
		string s = new string(' ', depth * 2) + t.name;
		foreach (Text x in Own<Text>(t.gameObject))
			s += " \"" + (x.text ?? "").Replace("\n", "\\n") + "\"";
		foreach (UITween u in Own<UITween>(t.gameObject))
			if (u.isShow)
				s += " [" + u.tweenName + "]";
		Animator an = t.GetComponent<Animator>();
		if (an != null && an.currentState != null)
			s += " {" + an.currentState + "}";
		Image im = t.GetComponent<Image>();
		if (im != null)
			s += (im.sprite != null ? " <" + im.sprite.name + ">" : "") + (im.fillAmount < 1 ? " fill " + N(im.fillAmount) : "") + (im.enabled ? "" : " (off)");
		Slider sl = t.GetComponent<Slider>();
		if (sl != null)
			s += " value " + N(sl.value);
		SpriteRenderer sr = t.GetComponent<SpriteRenderer>();
		Renderer r = t.GetComponent<Renderer>();
		Light li = t.GetComponent<Light>();
		if (sr != null)
			s += " alpha " + N(sr.color.a);
		else if (r != null)
			s += " colour " + C(r.material.color) + (r.material.GetTexture("_MainTex") != null ? " texture " + r.material.GetTexture("_MainTex").name : "");
		if (li != null)
			s += " colour " + C(li.color);
		bool hidden = t.localScale.x == 0;
		Console.WriteLine(hidden ? s + " (hidden)" : s);
		for (int i = 0; i < t.childCount && !hidden; i++)
			if (t.GetChild(i).gameObject.activeSelf)
				Show(t.GetChild(i), depth + 1);
	}

	static string N(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

	static string C(Color c) => "(" + N(c.r) + " " + N(c.g) + " " + N(c.b) + " " + N(c.a) + ")";
}
