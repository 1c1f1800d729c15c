// Stand-ins for Unity's art holders (Texture, Sprite, Material, renderers, Light, Projector, Gizmos): plain data, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture { }

	public class Sprite : Object
	{
		public Texture2D texture; // its size is the sprite's native size
	}

	public class Material : Object
	{
		public Color color = Color.white;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture t) ? t : null;
	}

	public class Renderer : Component
	{
		internal Material mat;
		// The renderer's own material, made on first use (not copied by Instantiate).
		public Material material => mat ?? (mat = new Material { name = gameObject.name + " (Instance)" });
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class Projector : Behaviour { }

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
