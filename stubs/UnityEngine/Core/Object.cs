// Stand-in for Unity's Object: names, Unity's null semantics (a destroyed object equals null), Instantiate, Destroy and FindObjectOfType.
using System;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal string _name;
		internal bool destroyed;

		public string name
		{
			get { Component c = this as Component; return (object)c != null && (object)c.go != null ? c.go._name : _name; }
			set { Component c = this as Component; if ((object)c != null && (object)c.go != null) c.go._name = value; else _name = value; }
		}

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == (object)b) return true;
			if ((object)a == null) return !Alive(b);
			if ((object)b == null) return !Alive(a);
			return false;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && !Alive(this); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }
		internal Object Copy() { return (Object)MemberwiseClone(); }

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Clone.Make(original, false, Vector3.zero, Quaternion.identity);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Clone.Make(original, true, position, rotation);
		}

		// At the end of the frame (after t seconds of scaled time when given).
		public static void Destroy(Object obj, float t = 0f) { World.Destroy(obj, t); }
		public static void DestroyObject(Object obj) { World.Destroy(obj, 0f); }
		public static void DestroyImmediate(Object obj) { World.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).go;
			// Unity applies DontDestroyOnLoad only to a root object and just warns for a child,
			// but this stub marks the child's root as kept, so the whole hierarchy survives a
			// scene load.
			g.transform.root.go.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in World.objects)
				if (g.InScene && g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}
}
