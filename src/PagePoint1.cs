/*
 * Draws one page-indicator dot per page of the linked PageSelect. Each frame it gives the current
 * page's dot the chosen sprite and every other dot the plain one.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PagePoint1 : MonoBehaviour
{
    public float yDistance;
    public float xDistance = 10;
    public Vector2 positionOffset;
    public Sprite choosePoint;
    public Sprite noChoosePoint;
    public PageSelect selector;
    public  List<Image> points = new List<Image>();

    public bool freashPositionInRuntime = false;

	// Use this for initialization
	void Start ()
    {
        points.Clear();
        // The dots are built 0.1 seconds after Start.
        Invoke("Creat", 0.1f);
	}

    public void Creat()
    {
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] != null)
            {
                Destroy(points[i].gameObject);
            }
        }
        points.Clear();
        for (int i = 0; i < selector.maxPage; i++)
        {
            GameObject obj = new GameObject();
            // The size starts at zero. SetNativeSize in FreashPoint later sizes each dot from its
            // sprite.
            obj.AddComponent<Image>().rectTransform.sizeDelta = Vector2.zero;
            obj.name = "point" + i;
            obj.transform.SetParent(transform);
            obj.transform.localScale = Vector3.one;
            points.Add(obj.GetComponent<Image>());

        }
        FreashPosition();
	}

    private void FreashPosition()
    {
        for (int i = 0; i < points.Count; i++)
        {
            // Dot i sits at i steps along both axes. With xDistance 10 and yDistance 0, dot 2 is
            // at (20, 0) plus positionOffset.
            points[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(i * xDistance, i * yDistance) +  positionOffset;
        }
    }

    private void FreashPoint()
    {
        if (points.Count != 0)
        {
            for (int i = 0; i < points.Count; i++)
            {
                points[i].sprite = noChoosePoint;
                points[i].SetNativeSize();
            }
            // selector.nowPage must be below points.Count, which equals maxPage as it was when
            // Creat ran.
            points[selector.nowPage].sprite = choosePoint;
            points[selector.nowPage].SetNativeSize(); 
        }
    }



	// Update is called once per frame
	void Update ()
    {
        if (freashPositionInRuntime)
        {
            FreashPosition();
        }
        FreashPoint();
	}
}
