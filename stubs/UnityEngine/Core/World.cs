// Stand-in for Unity's player loop: the object registry, life-cycle messages, SendMessage, Invoke timers, deferred destroys and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static string pendingScene;
		static int hold;
		static List<MonoBehaviour> held = new List<MonoBehaviour>();
		static List<Object> doomed = new List<Object>();
		static List<Timer> timers = new List<Timer>();
		static Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		class Timer { public MonoBehaviour owner; public string method; public double due; public float repeat; public Action action; }

		// ---- life cycle ----
		internal static void Added(MonoBehaviour b)
		{
			if (hold > 0) { b.held = true; held.Add(b); }
			else Wake(b);
		}

		internal static void Build(Action build)
		{
			hold++;
			try { build(); }
			finally
			{
				if (--hold == 0)
				{
					MonoBehaviour[] list = held.ToArray();
					held.Clear();
					foreach (MonoBehaviour b in list) b.held = false;
					foreach (MonoBehaviour b in list) Wake(b);
				}
			}
		}

		// Awake once, then OnEnable when enabled; only on a live (active, in-scene) object.
		internal static void Wake(MonoBehaviour b)
		{
			if (b.held || b.destroyed || !b.go.Live) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
				if (b.destroyed || !b.go.Live) return;
			}
			if (b.on && !b.isOn) { b.isOn = true; Call(b, "OnEnable"); }
		}

		static void Sleep(MonoBehaviour b)
		{
			if (b.isOn) { b.isOn = false; Call(b, "OnDisable"); }
		}

		internal static void EnabledChanged(MonoBehaviour b)
		{
			if (b.on) Wake(b);
			else Sleep(b);
		}

		internal static List<GameObject> Subtree(GameObject g)
		{
			var list = new List<GameObject>();
			AddTree(g.transform, list);
			return list;
		}
		static void AddTree(Transform t, List<GameObject> list)
		{
			list.Add(t.go);
			foreach (Transform k in t.kids) AddTree(k, list);
		}

		// Before a change of activity or parent: which objects of the tree are live; Apply sends the messages for the difference.
		internal static List<(GameObject, bool)> Snapshot(GameObject g)
		{
			return Subtree(g).Select(x => (x, x.Live)).ToList();
		}
		internal static void Apply(List<(GameObject, bool)> before)
		{
			foreach (var (g, was) in before)
			{
				bool now = g.Live;
				if (now == was) continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if ((object)b == null) continue;
					if (now) Wake(b); else Sleep(b);
				}
			}
		}

		internal static List<GameObject> Roots()
		{
			return objects.Where(g => !g.destroyed && (object)g.transform.p == null && !g.template).ToList();
		}

		// ---- messages ----
		// The overloads of that name on the most derived type declaring it (private or public).
		static MethodInfo[] Methods(Type type, string name)
		{
			MethodInfo[] found;
			if (methods.TryGetValue((type, name), out found)) return found;
			found = new MethodInfo[0];
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo[] ms = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				if (ms.Length > 0) { found = ms; break; }
			}
			return methods[(type, name)] = found;
		}

		// Calls the message; with an argument, the one-parameter method that takes it, else the parameterless one.
		internal static bool Call(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo pick = null;
			object[] args = null;
			foreach (MethodInfo m in Methods(b.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0 && pick == null) pick = m;
				else if (ps.Length == 1 && arg != null && ps[0].ParameterType.IsInstanceOfType(arg)) { pick = m; args = new[] { arg }; break; }
			}
			if (pick == null) return false;
			try { pick.Invoke(b, args); }
			catch (TargetInvocationException e)
			{
				Exception x = e.InnerException;
				Debug.LogError(x.GetType().Name + ": " + x.Message + " (in " + b.GetType().Name + "." + name + ")" + FirstFrame(x));
			}
			return true;
		}
		static string FirstFrame(Exception x)
		{
			string s = x.StackTrace ?? "";
			int n = s.IndexOf('\n');
			return " " + (n < 0 ? s : s.Substring(0, n)).Trim();
		}

		// To every MonoBehaviour of an active object (disabled ones too, as Unity does).
		internal static void Send(GameObject g, string name, object arg, SendMessageOptions options)
		{
			bool received = false;
			if (g.Live)
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if ((object)b != null && !b.destroyed && Call(b, name, arg)) received = true;
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- timers ----
		internal static void AddTimer(MonoBehaviour owner, string method, float delay, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, due = Time.t + delay, repeat = repeat });
		}
		internal static void CancelTimers(MonoBehaviour owner, string method)
		{
			timers.RemoveAll(x => (object)x.owner == owner && (method == null || x.method == method));
		}
		static void RunTimers()
		{
			foreach (Timer x in timers.Where(x => x.due <= Time.t + 1e-6).OrderBy(x => x.due).ToList())
			{
				if (!timers.Contains(x)) continue;
				if (x.repeat > 0 && x.owner) x.due += x.repeat;
				else timers.Remove(x);
				if (x.action != null) x.action();
				else if (x.owner && !Call(x.owner, x.method))
					Debug.LogError("Trying to Invoke method: " + x.owner.GetType().Name + "." + x.method + " couldn't be called.");
			}
		}

		// ---- destroy ----
		internal static void Destroy(Object o, float delay)
		{
			if (!o) return;
			if (delay > 0) timers.Add(new Timer { due = Time.t + delay, action = () => Destroy(o, 0f) });
			else if (!doomed.Contains(o)) doomed.Add(o);
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject g = o as GameObject;
			if ((object)g != null)
			{
				List<GameObject> all = Subtree(g);
				foreach (GameObject x in all) foreach (Component c in x.components.ToArray()) if (c is MonoBehaviour b) Sleep(b);
				foreach (GameObject x in all) foreach (Component c in x.components.ToArray()) if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
				foreach (GameObject x in all)
				{
					x.destroyed = true;
					foreach (Component c in x.components) c.destroyed = true;
					objects.Remove(x);
				}
				Transform t = g.transform;
				if ((object)t.p != null) t.p.kids.Remove(t);
				return;
			}
			Component comp = o as Component;
			if ((object)comp != null)
			{
				// Destroying a Transform is silently ignored in this stub; Unity also refuses it
				// but logs an error.
				if (comp is Transform) return;
				comp.go.components.Remove(comp);
				if (comp is MonoBehaviour b)
				{
					Sleep(b);
					if (b.awoken) Call(b, "OnDestroy");
				}
			}
			o.destroyed = true;
		}

		// ---- frame ----
		internal static void Frame()
		{
			// Time advances by the fixed Host.FrameDelta each frame, with deltaTime scaled by
			// timeScale, rather than by measured real time as in Unity.
			Time.unscaledDeltaTime = Host.FrameDelta;
			Time.deltaTime = Host.FrameDelta * Time.timeScale;
			Time.t += Time.deltaTime;
			Time.ut += Host.FrameDelta;
			Input.BeginFrame();
			var running = new List<MonoBehaviour>();
			foreach (GameObject g in objects)
				if (g.Live)
					foreach (Component c in g.components)
						if (c is MonoBehaviour b && b.isOn && b.on) running.Add(b);
			foreach (MonoBehaviour b in running)
				if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in running) if (b.started && Runs(b)) Call(b, "Update");
			RunTimers();
			foreach (MonoBehaviour b in running) if (b.started && Runs(b)) Call(b, "LateUpdate");
			while (doomed.Count > 0)
			{
				Object o = doomed[0];
				doomed.RemoveAt(0);
				DestroyNow(o);
			}
			if (pendingScene != null) LoadScene();
			Input.EndFrame();
		}
		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.isOn && b.on && b.go.Live; }

		static void LoadScene()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject g in Roots()) if (!g.keep) DestroyNow(g);
			Application.loadedLevelName = name;
			Build(() => { if (Host.BuildScene != null) Host.BuildScene(name); });
		}

		internal static void Reset()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			held.Clear();
			hold = 0;
			doomed.Clear();
			timers.Clear();
			pendingScene = null;
			Time.t = Time.ut = 0;
			Time.deltaTime = Time.unscaledDeltaTime = 0;
			Time.timeScale = 1f;
			Input.Clear();
			PlayerPrefs.DeleteAll();
			Resources.Clear();
			Application.loadedLevelName = "";
			Host.QuitRequested = false;
		}
	}
}
