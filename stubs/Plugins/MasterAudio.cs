// Replacement for MasterAudio (DarkTonic): the sound device prints the name of each sound played.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class MasterAudio
	{
		public static void PlaySound(string name)
		{
			Debug.Log("Sound: " + name);
		}
	}
}
