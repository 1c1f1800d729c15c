using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class Pai : MonoBehaviour
{
	public Material mat;
	// Use this for initialization
	void Start ()
    {
		mat = GetComponent<Renderer>().material;
		// The material instance fades to half white, alpha included, and back every 0.8 s,
		// forever.
		mat.DOColor( Color.white * 0.5f , 0.8f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

	/// <summary>
	/// This is shared by all instances and is not changed at runtime.
	/// </summary>
	static bool show = true;
    void OnDrawGizmos()
    {
		if (show) {
			Gizmos.color = Color.yellow;
			Gizmos.DrawSphere (transform.position, 5);
		}
    }
}
