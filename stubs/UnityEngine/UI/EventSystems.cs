// Stand-in for Unity's UnityEngine.EventSystems: the UI components' base and the pointer-up hook (the host makes the pointer event).
namespace UnityEngine.EventSystems
{
	// Base of the UI components; the engine gives any object with one a RectTransform.
	public abstract class UIBehaviour : MonoBehaviour { }

	public class PointerEventData { }

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
