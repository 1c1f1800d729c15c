// Stand-in for Unity's GameObject: a named, tagged holder of components in a transform hierarchy, with activation and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool template, keep, activeFlag = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			_name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			World.objects.Add(this);
		}

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy { get { return activeFlag && ((object)transform.p == null || transform.p.go.activeInHierarchy); } }
		// In the scene: not destroyed and not part of a template (prefab asset).
		internal bool InScene { get { return !destroyed && !transform.root.go.template; } }
		internal bool Live { get { return InScene && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			var before = World.Snapshot(this);
			activeFlag = value;
			World.Apply(before);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type == typeof(RectTransform)) UseRectTransform();
				return transform;
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			if (typeof(EventSystems.UIBehaviour).IsAssignableFrom(type)) UseRectTransform();
			MonoBehaviour b = c as MonoBehaviour;
			if ((object)b != null) World.Added(b);
			return c;
		}

		// UI objects carry a RectTransform: it takes the plain Transform's place, parent, children and local values.
		internal void UseRectTransform()
		{
			Transform old = transform;
			if (old is RectTransform) return;
			RectTransform r = new RectTransform();
			r.go = this;
			r.lp = old.lp; r.lr = old.lr; r.ls = old.ls; r.p = old.p; r.kids = old.kids;
			if ((object)old.p != null) old.p.kids[old.p.kids.IndexOf(old)] = r;
			foreach (Transform k in r.kids) k.p = r;
			components[components.IndexOf(old)] = r;
			transform = r;
			old.destroyed = true;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T x) return x;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponentInChildren<T>()
		{
			List<T> found = Found<T>(false, true);
			return found.Count > 0 ? found[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Found<T>(includeInactive, false).ToArray(); }

		List<T> Found<T>(bool inactive, bool first)
		{
			var result = new List<T>();
			foreach (GameObject g in World.Subtree(this))
				if (inactive || g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T x)
						{
							result.Add(x);
							if (first) return result;
						}
			return result;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			World.Send(this, methodName, value, options);
		}
		public void SendMessage(string methodName, SendMessageOptions options) { World.Send(this, methodName, null, options); }

		// An active scene object by name; "A/B" finds B under an object named A.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split(new[] { '/' }, 2);
			foreach (GameObject g in World.objects)
			{
				if (!g.InScene || !g.activeInHierarchy || g._name != parts[0]) continue;
				if (parts.Length == 1) return g;
				Transform t = g.transform.Find(parts[1]);
				if ((object)t != null && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}
	}
}
