// Stand-in for Unity's Animator: nothing animates; it remembers the state last played so a host can print it.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public string currentState { get; private set; }
		public float speed { get; set; } = 1;

		public void Play(string stateName) { currentState = stateName; }
		public void CrossFade(string stateName, float normalizedTransitionDuration) { currentState = stateName; }
		public void SetLayerWeight(int layerIndex, float weight) { } // no layers blend here
	}
}
