/*
 * Makes count icons from iconPrefab under content, named Level1, Level2 and so on, and returns
 * them in order.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelListMaker : MonoBehaviour
{
	public GameObject iconPrefab;

	public Transform content;

	public List<GameObject> MakeList(int count)
	{
		List<GameObject> list = new List<GameObject>();
		for (int i = 0; i < count; i++)
		{
			GameObject icon = Instantiate(iconPrefab);
			icon.name = "Level" + (i + 1);
			// Passing false keeps the prefab's local layout under content.
			icon.transform.SetParent(content, false);
			list.Add(icon);
		}
		return list;
	}
}
