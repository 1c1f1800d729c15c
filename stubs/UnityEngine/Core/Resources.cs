// Stand-in for Unity's Resources and TextAsset: loads the output's Resources/ files (.prefab JSON templates, .json/.txt text, .png textures), cached per path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public static class Resources
	{
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		static Object Load(string path, Type type)
		{
			bool sprite = type == typeof(Sprite);
			string key = sprite ? path + "|Sprite" : path;
			Object o;
			if (!cache.TryGetValue(key, out o))
			{
				// Only .prefab, .json, .txt and .png files are tried, in that order, and the first
				// that exists is used whatever type was asked for. So with a .prefab and a .png on
				// one path, loading a Sprite gives null here, where Unity would pick the asset of
				// the requested type.
				string file = new[] { ".prefab", ".json", ".txt", ".png" }
					.Select(ext => Path.Combine(AppContext.BaseDirectory, "Resources", path + ext)).FirstOrDefault(File.Exists);
				if (file == null) return null;
				string name = Path.GetFileNameWithoutExtension(file);
				if (file.EndsWith(".png")) o = sprite ? (Object)new Sprite { texture = Png(file, name) } : Png(file, name);
				else if (file.EndsWith(".prefab")) o = Prefab(File.ReadAllText(file));
				else o = new TextAsset(File.ReadAllText(file));
				if (o.name == null) o.name = name;
				cache[key] = o;
			}
			return type.IsInstanceOfType(o) ? o : null;
		}

		// Its size from the PNG header.
		static Texture2D Png(string file, string name)
		{
			byte[] b = File.ReadAllBytes(file);
			// Width and height are read as big-endian 32-bit integers at byte offsets 16 and 20,
			// where the PNG standard puts the IHDR fields, and a file too short for an offset
			// gives 0 rather than an error. No pixel data is read, unlike Unity's Texture2D.
			Func<int, int> at = i => b.Length < i + 4 ? 0 : b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
			return new Texture2D { name = name, width = at(16), height = at(20) };
		}

		internal static void Clear() { cache.Clear(); }

		// ---- .prefab: {"name", "active", "tag", "components": {"Type": {"field": value}}, "children": [...]} ----
		static GameObject Prefab(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				var todo = new List<(GameObject, Component, JsonElement)>();
				GameObject root = Node(doc.RootElement, null, todo);
				foreach (var (g, c, fields) in todo) SetMembers(c is Transform ? g.transform : c, fields, root);
				return root;
			}
		}

		static GameObject Node(JsonElement e, Transform parent, List<(GameObject, Component, JsonElement)> todo)
		{
			JsonElement v;
			GameObject g = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : parent == null ? null : "GameObject");
			if (parent == null) g.template = true;
			else g.transform.SetParent(parent, false);
			if (e.TryGetProperty("active", out v)) g.activeFlag = v.GetBoolean();
			if (e.TryGetProperty("tag", out v)) g.tag = v.GetString();
			if (e.TryGetProperty("components", out v))
				foreach (JsonProperty p in v.EnumerateObject())
				{
					Type type = FindType(p.Name);
					if (type == null) Debug.LogError("Prefab: no component type " + p.Name);
					else todo.Add((g, g.AddComponent(type), p.Value));
				}
			if (e.TryGetProperty("children", out v))
				foreach (JsonElement child in v.EnumerateArray()) Node(child, g.transform, todo);
			return g;
		}

		static void SetMembers(object target, JsonElement fields, GameObject root)
		{
			foreach (JsonProperty p in fields.EnumerateObject())
			{
				FieldInfo f = null;
				for (Type t = target.GetType(); t != null && f == null; t = t.BaseType)
					f = t.GetField(p.Name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				PropertyInfo pr = f == null ? target.GetType().GetProperty(p.Name) : null;
				if (f != null) f.SetValue(target, Convert(p.Value, f.FieldType, root));
				else if (pr != null && pr.CanWrite) pr.SetValue(target, Convert(p.Value, pr.PropertyType, root));
				else Debug.LogWarning("Prefab: no field " + p.Name + " on " + target.GetType().Name);
			}
		}

		static object Convert(JsonElement v, Type t, GameObject root)
		{
			if (v.ValueKind == JsonValueKind.Null) return null;
			if (t == typeof(string)) return v.GetString();
			if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt32());
			if (t == typeof(bool)) return v.GetBoolean();
			if (t.IsPrimitive) return System.Convert.ChangeType(v.GetDouble(), t);
			if (typeof(Object).IsAssignableFrom(t))
			{
				// A path inside the prefab: "" the root, "A/B" a descendant.
				string path = v.GetString();
				Transform at = path == "" ? root.transform : root.transform.Find(path);
				if ((object)at == null) { Debug.LogWarning("Prefab: no object at " + path); return null; }
				if (t == typeof(GameObject) || t == typeof(Object)) return at.go;
				if (t == typeof(Material)) return at.go.GetComponent<Renderer>()?.material; // that object's renderer's
				return typeof(Transform).IsAssignableFrom(t) ? at : at.go.GetComponent(t);
			}
			if (t.IsArray)
			{
				Array a = Array.CreateInstance(t.GetElementType(), v.GetArrayLength());
				int i = 0;
				foreach (JsonElement x in v.EnumerateArray()) a.SetValue(Convert(x, t.GetElementType(), root), i++);
				return a;
			}
			if (typeof(IList).IsAssignableFrom(t))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (JsonElement x in v.EnumerateArray()) list.Add(Convert(x, t.GetGenericArguments()[0], root));
				return list;
			}
			object o = Activator.CreateInstance(t, true);
			SetMembers(o, v, root);
			return o;
		}

		// A component type by simple or full name, in the loaded assemblies (and those the game's assemblies reference).
		static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found)) return found;
			found = Search(name);
			if (found == null)
			{
				string engine = typeof(Object).Assembly.GetName().Name;
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies().ToArray())
					if (a.GetReferencedAssemblies().Any(r => r.Name == engine))
						foreach (AssemblyName r in a.GetReferencedAssemblies())
							try { Assembly.Load(r); } catch (Exception) { }
				found = Search(name);
			}
			return types[name] = found;
		}

		static Type Search(string name)
		{
			Type found = null;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
				foreach (Type t in all)
				{
					if (t == null || !typeof(Component).IsAssignableFrom(t)) continue;
					if (t.FullName == name) return t;
					if (t.Name == name && found == null) found = t;
				}
			}
			return found;
		}
	}
}
