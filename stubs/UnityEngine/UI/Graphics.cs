// Stand-ins for Unity UI's Graphic, Text and Image: they hold what would be drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform => GetComponent<RectTransform>();
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		[SerializeField] float m_FillAmount = 1;
		public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }

		// The sprite's own size (its texture's), when there is one.
		public void SetNativeSize()
		{
			if (sprite == null || sprite.texture == null) return;
			rectTransform.sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height);
		}
	}
}
