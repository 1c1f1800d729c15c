/*
 * Fills a UI Image to show parking progress, where 0 is empty and 1 is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkInfo : MonoBehaviour
{
    public Image bar;
	// Use this for initialization
	void Start ()
    {
	
	}
    public void SetBar(float t)
    {
        bar.fillAmount = t;
    }
}
