/*
 * Cycles this renderer's own material through dimmed red, green and yellow, 0.3 s each, looping
 * forever with linear easing.
 */
using UnityEngine;
using DG.Tweening;

public class ColorDoor : MonoBehaviour {
	private Material mat;
	// Use this for initialization
	void Start () {
		mat = GetComponent<Renderer> ().material;
		Sequence seq = DOTween.Sequence ();
		seq.Append (mat.DOColor (Color.red*0.5f, 0.3f));
		seq.Append (mat.DOColor (Color.green*0.5f, 0.3f));
		seq.Append (mat.DOColor (Color.yellow*0.5f, 0.3f));
		seq.SetLoops (-1).SetEase (Ease.Linear);
	}
}
