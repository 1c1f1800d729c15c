/*
 * Spawns a batch of waiting passengers at free boarding spots, then waits until they have gone,
 * announces that and removes itself. CreatePeople fills getInList and customerList from random
 * prefabs. ParkOK hands this mission to the bus's BusRoadInfo, hides it and registers it with
 * CarParkGameRule as the current parking mission. While detect is true, Update waits until every
 * active passenger has shrunk to scale 0.1 or less, then EndGetOn posts "BusPeopleGoInOver" and
 * destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class BusParkMission : MonoBehaviour
{

	public PeoplePositions peoplePositions;

	public PeoplePrefabLoader peoplePrefabLoader;

	public List<DancePeople> getInList = new List<DancePeople> ();

	public List<PizzaCustomer> customerList = new List<PizzaCustomer> ();

	public BusRoadInfo info;

	private int nowindex;

	public bool detect;

	public float getInInterval = 1.5f;

	public float minGetInInterval = 0.5f;

	// Use this for initialization
	void Start ()
	{

	}
	//creat People
	public List<DancePeople> CreatePeople (PeoplePrefabLoader targetPeoplePrefabLoader, int waitPeopleCount)
	{
		peoplePrefabLoader = targetPeoplePrefabLoader;
		if (peoplePositions == null) {
			peoplePositions = gameObject.GetComponent<PeoplePositions> ();
		}
		// The request is capped at the number of free boarding positions, so asking for 5 with 3
		// free spawns 3.
		if (waitPeopleCount > peoplePositions.emptyGetInPosition.Count) {
			waitPeopleCount = peoplePositions.emptyGetInPosition.Count;
		}
		TransformInfo t = new TransformInfo ();
		DancePeople person = null;
		PizzaCustomer customer = null;
		// Only getInList is reset here; customerList keeps entries from earlier calls, and the bus
		// reads its index 0.
		getInList.Clear ();
		for (int i = 0; i < waitPeopleCount; i++) {
			t.SaveInfo (peoplePositions.RandomGetInPosition (), false, true);
			
			person = InstantiateMissionPoint (t, peoplePrefabLoader.RandomDancePeoplePrefab ().gameObject).GetComponent<DancePeople> ();
			customer = person.gameObject.GetComponent<PizzaCustomer> ();
			customer.soundTrigger.enabled = false;
			getInList.Add (person);
			customerList.Add (customer);
			person.transform.position = person.GetGroundPosition (person.transform.position);
		}
		return getInList;
	}
	public GameObject InstantiateMissionPoint (TransformInfo targetInfo, GameObject targetPrefab)
	{
		GameObject reslut = Instantiate (targetPrefab);
		// The instance becomes a sibling of this mission, so EndGetOn destroying this object
		// leaves it in place.
		reslut.transform.parent = transform.parent;
		targetInfo.LoadInfo (reslut.transform);
		return reslut;
	}

	void ParkOK (GameObject obj) //when car parking
	{
		info = obj.GetComponent<BusRoadInfo> ();
		info.ParkOK (this);
		UITween.ShowTween ("OpenBusDoor");
		SoundsStmosphere.Instance.OpenBusDoor ();
		// Zero scale hides the mission while it stays active, so its Update keeps running.
		transform.localScale = Vector3.zero;
		CarParkGameRule.instanse.currentParkingMission = this;
	}

	void OnEnable ()
	{	
		TogglePassagerSoundEffect (true);
	}

	void TogglePassagerSoundEffect (bool targetFlag)
	{
	}

	void OnDisable ()
	{
		TogglePassagerSoundEffect (false);
	}

	/// <summary>
	/// Orders passengers by ascending walkTime for List.Sort; equal times give 0.
	/// </summary>
	public static int ComparentDencePeople (DancePeople a, DancePeople b)
	{
		int result = 0;
		if (a.walkTime > b.walkTime) {
			result = 1;
		} else if (a.walkTime < b.walkTime) {
			result = -1;
		}
		return result;
	}

	void NextPeople ()
	{


	}

	public void SkipGetIn ()
	{
		info.SkipGetOff ();
		CancelInvoke ("NextPeople");
	}

	public float getNextInterval ()
	{
		// Shortens getInInterval by how much later this passenger walks than the previous one,
		// never below minGetInInterval: with 1.5 and 0.5, walkTimes 2.0 then 2.8 give 0.7, and a
		// gap of 1.4 is clamped to 1.0, giving 0.5.
		float result = getInInterval;
		if (nowindex < getInList.Count) {
			if (nowindex == 0) {
			
			} else if (getInList [nowindex].walkTime > getInList [nowindex - 1].walkTime) {
				result -= Mathf.Clamp (getInList [nowindex].walkTime - getInList [nowindex - 1].walkTime, 0, result - minGetInInterval);
			}
		}

		return result;
	}

	void Update ()
	{
		if (!detect) {
			return;
		}
		// Any active passenger still above scale 0.1 postpones the end by a frame; an empty list
		// ends at once.
		for (int i = 0; i < getInList.Count; i++) {
			if (getInList [i].gameObject.activeSelf) {
				if (getInList [i].gameObject.transform.localScale.x > 0.1f) {
					return;
				}
			}
		}
		EndGetOn ();
	}

	void EndGetOn ()
	{
		detect = false;
		NotificationCenter.DefaultCenter.PostNotification (this, "BusPeopleGoInOver");
		Destroy (transform.gameObject);
	}

	public void OnDestroy ()
	{
	}
}
