// Stand-in for Unity's Animator: nothing animates; it remembers the state last played so a host can print it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public string currentState { get; private set; }
		public float speed { get; set; } = 1;
		readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();

		public void Play(string stateName) { currentState = stateName; }
		public void CrossFade(string stateName, float normalizedTransitionDuration) { currentState = stateName; }
		public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }
		public float GetLayerWeight(int layerIndex) => layerWeights.TryGetValue(layerIndex, out float w) ? w : layerIndex == 0 ? 1 : 0;
	}
}
