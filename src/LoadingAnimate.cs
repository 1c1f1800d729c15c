using UnityEngine;

/// <summary>
/// This only holds references. Start and Update do nothing.
/// </summary>
public class LoadingAnimate : MonoBehaviour
{
    public Loading loading;
    public RectTransform car;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}
}
