/*
 * Hands out get-in and get-off points, each at most once. A random pick moves the transform from
 * its empty list to its used list, and null is returned once the empty list runs out; nothing here
 * moves points back.
 */
using UnityEngine;
using System.Collections.Generic;

public class PeoplePositions : MonoBehaviour {

	public List<Transform> emptyGetInPosition = new List<Transform>();
	public List<Transform> usedGetInPositionList = new List<Transform>();
	public List<Transform> emptyGetOffPosition = new List<Transform>();
	public List<Transform> usedGetOffPositionList = new List<Transform>();


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public Transform RandomGetInPosition () {
		Transform getInPosition = null;
		if (emptyGetInPosition.Count > 0) {
			// Random.Range with ints excludes the maximum, so with 3 points it yields 0 to 299,
			// and 152 % 3 picks index 2.
			getInPosition = emptyGetInPosition[Random.Range(0, emptyGetInPosition.Count * 100) % emptyGetInPosition.Count];
			usedGetInPositionList.Add(getInPosition);
			emptyGetInPosition.Remove(getInPosition);
		}
		return getInPosition;
	}

	public Transform RandomGetOffPosition () {
		Transform getOffPosition = null;
		if (emptyGetOffPosition.Count > 0) {
			getOffPosition = emptyGetOffPosition[Random.Range(0, emptyGetOffPosition.Count * 100) % emptyGetOffPosition.Count];
			usedGetOffPositionList.Add(getOffPosition);
			emptyGetOffPosition.Remove(getOffPosition);
		}
		return getOffPosition;
	}

}
