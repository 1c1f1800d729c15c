using UnityEngine;
using DG.Tweening;

public class LightChange : MonoBehaviour
{
	private Light slight;
	// Use this for initialization
	void Start ()
	{
		slight = GetComponent<Light> ();	
		// Red, then green, then blue, 0.5 s each. With Yoyo looping forever it plays back blue to
		// red, so each pass takes 1.5 s.
		DG.Tweening.Sequence seq = DOTween.Sequence ();
		seq.Append (slight.DOColor (Color.red, 0.5f));
		seq.Append (slight.DOColor (Color.green, 0.5f));
		seq.Append (slight.DOColor (Color.blue, 0.5f));
		seq.SetLoops (-1, LoopType.Yoyo);
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
