// Stand-ins for Unity UI's Selectable, Button and Slider (the host presses buttons; nothing is drawn).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour { }

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent();
		// The press; a disabled Button takes none.
		public virtual void OnPointerClick(PointerEventData eventData) { if (enabled) onClick.Invoke(); }
	}

	public class Slider : Selectable
	{
		[SerializeField] float m_Value;
		public float value { get => m_Value; set => m_Value = Mathf.Clamp01(value); } // range 0..1, as a default Slider
	}
}
