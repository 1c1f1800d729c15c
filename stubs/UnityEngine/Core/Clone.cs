// Stand-in for Unity's Instantiate: clones a hierarchy, copies serialized fields and re-points references into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Clone
	{
		static readonly object Skip = new object();

		internal static Object Make(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.go;
			if ((object)source == null)
			{
				// Unity copies only the serialized fields of such an object, but MemberwiseClone
				// here copies every field, serialized or not, and the copy shares any referenced
				// class instance or collection with the original.
				Object copy = original.Copy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			// Held like a scene build: Awake/OnEnable run once every field is in place.
			World.Build(() =>
			{
				GameObject root = Copy(source, null, map);
				root.name = source.name + "(Clone)";
				if (place) { root.transform.position = position; root.transform.rotation = rotation; }
				foreach (var pair in map)
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			});
			return map[original];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag;
			g.activeFlag = src.activeFlag;
			if (src.transform is RectTransform) g.UseRectTransform();
			Transform st = src.transform, t = g.transform;
			if ((object)parent != null) t.SetParent(parent, false);
			t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
			if (t is RectTransform r)
			{
				r.anchoredPosition = ((RectTransform)st).anchoredPosition;
				r.sizeDelta = ((RectTransform)st).sizeDelta;
			}
			map[src] = g;
			map[st] = t;
			foreach (Component c in src.components.ToArray())
			{
				if (c is Transform) continue;
				Component n = g.AddComponent(c.GetType());
				if (c is Behaviour b) ((Behaviour)n).on = b.on;
				// A reference to the original renderer's material points at the copy's own.
				if (c is Renderer rd && rd.mat != null) map[rd.mat] = ((Renderer)n).material;
				map[c] = n;
			}
			foreach (Transform k in st.kids.ToArray()) Copy(k.go, t, map);
			return g;
		}

		// Serialized: public or [SerializeField], not static, readonly, [NonSerialized] or a delegate.
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					object v = Value(f.GetValue(src), map);
					if (v != Skip) f.SetValue(dst, v);
				}
		}

		static object Value(object v, Dictionary<Object, Object> map)
		{
			// A null list, array or [Serializable] class value stays null in the copy here,
			// whereas Unity's serializer (outside [SerializeReference]) gives the clone an empty
			// list or array or a new instance.
			if (v == null) return null;
			Object o = v as Object;
			if ((object)o != null) { Object n; return map.TryGetValue(o, out n) ? n : o; }
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Value(a.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(Value(e, map));
				return n;
			}
			// A [Serializable] class of the game's is copied deep; other classes Unity does not serialize.
			if (!t.IsDefined(typeof(SerializableAttribute), false) || t.FullName.StartsWith("System.")) return Skip;
			object copy;
			try { copy = Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { copy = RuntimeHelpers.GetUninitializedObject(t); }
			CopyFields(v, copy, map);
			return copy;
		}
	}
}
