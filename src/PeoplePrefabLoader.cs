/*
 * Picks dance-people prefabs at random with no repeats until every one has been used, then starts
 * again from the used list. It also maps pizza IDs to sprites.
 */
using UnityEngine;
using System.Collections.Generic;

public class PeoplePrefabLoader : MonoBehaviour {

	public List<DancePeople> dancePeoplePrefabList = new List<DancePeople>();
	public List<DancePeople> usedDancePeoplePrefabList = new List<DancePeople>();

	public List<Sprite> pizzalSpriteList = new List<Sprite>();

	public DancePeople RandomDancePeoplePrefab () {
		DancePeople resultPeople = null;
		// When the pool is empty, it is refilled from the used list.
		if (dancePeoplePrefabList.Count < 1) {
			dancePeoplePrefabList.AddRange(usedDancePeoplePrefabList);
			usedDancePeoplePrefabList.Clear();
		}

			resultPeople = dancePeoplePrefabList[Random.Range(0, dancePeoplePrefabList.Count * 100) % dancePeoplePrefabList.Count];
			usedDancePeoplePrefabList.Add(resultPeople);
			dancePeoplePrefabList.Remove(resultPeople);

		return resultPeople;
	}
	public Sprite GetPizzaSprite (int pizzaID) {
		// Out-of-range IDs are clamped: with 4 sprites, -1 gives index 0 and 10 gives index 3.
		return pizzalSpriteList[Mathf.Clamp(pizzaID, 0, pizzalSpriteList.Count - 1)];
	}
}
