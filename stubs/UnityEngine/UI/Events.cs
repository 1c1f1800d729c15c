// Stand-in for Unity's UnityEvent and UnityAction: a list of listeners called by Invoke.
namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[System.Serializable]
	public class UnityEvent
	{
		internal UnityAction calls; // runtime listeners: not serialized, so Instantiate does not copy them (as in Unity)
		public void AddListener(UnityAction call) { calls += call; }
		public void RemoveListener(UnityAction call) { calls -= call; }
		public void Invoke() { calls?.Invoke(); }
	}
}
