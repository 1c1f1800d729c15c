/*
 * Tracks a parking lot's entrance and exit map markers and tests whether a position lies inside
 * the lot. Awake caches the MiniMapPoint on the entrance and exit transforms and hides both,
 * callers show them through the toggle methods, and Update destroys each marker once its
 * DoorTrigger reports inOpenFlag. The lot area is a set of rectangles on the XZ plane, each given
 * by a pair of transforms in rangeLimit.
 */
using UnityEngine;

public class ParkingLotControl : MonoBehaviour {

	public Transform []rangeLimit;
	public Transform entrance;
	private MiniMapPoint entranceMiniMapPoint;
	public DoorTrigger entranceDoorTrigger;
	public Transform exit;
	private MiniMapPoint exitMiniMapPoint;
	public DoorTrigger exitDoorTrigger;

	public GameObject testRange;


	// Use this for initialization
	void Awake () {
		entranceMiniMapPoint = entrance.GetComponent<MiniMapPoint>();
		ToggleEntranceMiniMapPoint(false);
		exitMiniMapPoint = exit.GetComponent<MiniMapPoint>();
		ToggleExitMiniMapPoint(false);
	}
	
	// Update is called once per frame
	public void Update () {
		// Because Unity's null check treats a destroyed component as null, the destroy happens
		// only once per marker, and the toggle methods return false afterwards.
		if (entranceDoorTrigger.inOpenFlag) {
			if (entranceMiniMapPoint != null) {
				GameObject.DestroyObject(entranceMiniMapPoint);
			}
		}

		if (exitDoorTrigger.inOpenFlag) {
			if (exitMiniMapPoint != null) {
				GameObject.DestroyObject(exitMiniMapPoint);
			}
		}

	}

	public bool ToggleEntranceMiniMapPoint (bool targetFlag) {
		if (entranceMiniMapPoint != null) {
			entranceMiniMapPoint.enabled = targetFlag;
			return true;
		}
		return false;
	}

	public bool ToggleExitMiniMapPoint (bool targetFlag) {
		if (exitMiniMapPoint != null) {
			exitMiniMapPoint.enabled = targetFlag;
			return true;
		}
		return false;
	}	

	/// <summary>
	/// Passing false also disables this component, so Update stops, and removes both markers.
	/// </summary>
	public void ToggleDoorTrigger (bool targetFlag) {
		entranceDoorTrigger.enabled = targetFlag;
		exitDoorTrigger.enabled = targetFlag;
		enabled = targetFlag;
		if (!targetFlag) {
			if (entranceMiniMapPoint != null) {
				GameObject.DestroyObject(entranceMiniMapPoint);
			}
			
			if (exitMiniMapPoint != null) {
				GameObject.DestroyObject(exitMiniMapPoint);
			}
		}
	}


	public bool IsParkAreaInParkingLot (Transform targetTransform) {
		int index = 0;
		bool resultFlag = false;
		// Transforms are read in pairs and the loop stops at the first match; with 5 entries only
		// pairs (0,1) and (2,3) are checked.
		while ((!resultFlag) && (rangeLimit.Length >= (index + 2))) {
			resultFlag = IsInRangeWithCheck(targetTransform.position, rangeLimit[index].position, rangeLimit[index + 1].position);
			index += 2;
		}
		return resultFlag;
	}

	[ContextMenu("TestParkingAreaRange")]
	public void TestParkingAreaRange () {
		Debug.Log("TestParkingAreaRange " + IsParkAreaInParkingLot(testRange.transform));
	}	


	/// <summary>
	/// Height is ignored and the bounds are inclusive. Corners may come in any order: (5,0,2) and
	/// (1,0,8) give x from 1 to 5 and z from 2 to 8.
	/// </summary>
	public bool IsInRangeWithCheck (Vector3 targetPosition, Vector3 downLeft, Vector3 upRight) {
		Vector3 checkedDownLeft = downLeft;
		Vector3 checkedUpRight = upRight;
		
		checkedDownLeft.x = Mathf.Min(downLeft.x, upRight.x);
		checkedUpRight.x = Mathf.Max(downLeft.x, upRight.x);
		checkedDownLeft.z = Mathf.Min(downLeft.z, upRight.z);
		checkedUpRight.z = Mathf.Max(downLeft.z, upRight.z);

		if (targetPosition.x >= checkedDownLeft.x &&
			targetPosition.x <= checkedUpRight.x &&
			targetPosition.z >= checkedDownLeft.z &&
			targetPosition.z <= checkedUpRight.z) {
			return true;
		}
		return false;
	}

}
