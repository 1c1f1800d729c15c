/*
 * Runs one bus stop for the bus and its deliverer. ParkOK records whether the bus stopped facing
 * away from the mission and picks the first customer. AdjustDeliverAndCustomerPositon turns the
 * deliverer and customer to face each other and moves the deliverer in front. On arrival,
 * BeginDeliverPizza hands over a copy of the pizza and fades IK weights, and the deliverer's fade
 * leads to GetOn, a walk back along the reversed route, then EndGetOn. GetOff builds a route
 * around the bus to the first passenger. SkipGetOff jumps to the end state. All steps share
 * currentParkMission, currentCustomer and hasCopyPizza.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class BusRoadInfo : MonoBehaviour
{
	#region Variable

	/// <summary>
	/// The forward point list.
	/// </summary>
	public Transform[] forwardPointList;

	/// <summary>
	/// The backwrd point list.
	/// </summary>
	public Transform[] backwrdPointList;

	/// <summary>
	/// The additional right position.
	/// </summary>
	public Transform additionHeadRightPosition;
	public Transform additionHeadLeftPosition;
	public Transform additionTrailRightPosition;
	public Transform additionTrailLeftPosition;


	private int nowindex;

	private bool detect;

	public PizzaDeliver deliver;

	/// <summary>
	/// The current park mission.
	/// </summary>
	public BusParkMission currentParkMission;

	/// <summary>
	/// The current get in list.
	/// </summary>
	public List<DancePeople> currentGetInList = new List<DancePeople> ();

	/// <summary>
	/// The get off list.
	/// </summary>
	public List<DancePeople> getOffList = new List<DancePeople> ();

	/// <summary>
	/// The has get off list.
	/// </summary>
	public List<DancePeople> hasGetOffList = new List<DancePeople> ();

	public PizzaCustomer currentCustomer;

	public FinalParkMission currentFianlParkMission;

	/// <summary>
	/// Set by ParkOK; Update mirrors the camera while it is true, and FinalParkOK returns it
	/// unchanged.
	/// </summary>
	public bool isReverPark;

	public float inverseCameraRotaitonValue;

	public SmoothFollowData inveseCameraData;

	public CarParkGameRule gameRule;

	public float getInInterval = 2f;

	public float minGetInInterval = 0.75f;

	public float emptyBusDoorDuration = 1.5f;

	public int inverseGetInPointCount = 2;

	/// <summary>
	/// One-shot guard so the level 1 tip is shown once per instance of this component.
	/// </summary>
	private bool showLevelOneFirstStationComplete;

	/// <summary>
	/// Are you walk forward directionation?
	/// </summary>
	public bool isWalkForwardDirection = true;

	/// <summary>
	/// Set once CopyPizza has run, so a later skip does not repeat the fee display and thank-you
	/// sound.
	/// </summary>
	public bool hasCopyPizza;

	private bool showLevelTwoFirstStationComplete;


	#endregion

	#region BaseMethod

	void Start ()
	{
		// Update reads gameRule every frame, so it must be cached here first.
		gameRule = CarParkGameRule.instanse;
		emptyBusDoorDuration = gameRule.emptyBusDoorDuration;
		inveseCameraData = gameRule.followCamera.ReturnCamera ("Camera2");
	}


	public void Update ()
	{
		// Only the "Camera2" profile is mirrored. Each offset is negated only while it still
		// equals the stored value, so 30 becomes -30 once and then no longer matches, which stops
		// it flipping back every frame.
		if (gameRule.followCamera.cameraName == inveseCameraData.name) {
			if (isReverPark && gameRule.followCamera.angleOffset == inveseCameraData.angleOffset) {
				gameRule.followCamera.angleOffset = -inveseCameraData.angleOffset;
			}
			if (isReverPark && gameRule.followCamera.positionOffset.x == inveseCameraData.positionOffset.x) {
				gameRule.followCamera.positionOffset.x = -inveseCameraData.positionOffset.x;
			}
		}
	}

	#endregion

	#region OtherMethod

	public bool ParkOK (BusParkMission targetParkMission)
	{
		hasCopyPizza = false;
		// An angle over 90 degrees between the bus and mission forwards means the bus stopped
		// facing away, for example 180 when they are opposite; exactly 90 counts as forward.
		if (Vector3.Angle (transform.forward, targetParkMission.transform.forward) > 90) {
			isReverPark = true;
		} else {
			isReverPark = false;
		}
		currentFianlParkMission = null;
		currentParkMission = targetParkMission;
		// The mission must hold at least one customer, or this index throws.
		currentCustomer = currentParkMission.customerList [0];
		nowindex = 0;
		UITween.ShowTween ("OpenBackDoor");
		return isReverPark;
	}


	public bool FinalParkOK (FinalParkMission targetFinalParkMission)
	{
		return isReverPark;
	}

	public void GetOn ()
	{
		Debug.Log ("Get On" + Time.time);
		deliver.WalkToTarget (GetGetInPath (forwardPointList [0]), true, true, false, EndGetOn);
	}

	public void EndGetOn ()
	{
		Destroy (currentParkMission.gameObject);
		Debug.Log (" End Get On" + Time.time);
		deliver.transform.SetParent (gameRule.driverParent, true);
		NotificationCenter.DefaultCenter.PostNotification (this, "BusPeopleGoInOver");
	}

	public void AdjustDeliverAndCustomerPositon ()
	{
		// The original rotations are saved so the facing maths can use the transforms, then
		// restored at 319 so the tweens animate from the old pose.
		Quaternion deliverRotation = deliver.transform.rotation;
		Quaternion customerRotation = currentCustomer.transform.rotation;
		float pizzaPositionLength;
		Vector3 targetDeliverForward;
		Vector3 targetPosition;
		targetDeliverForward = deliver.pizzaRoot.transform.position - deliver.transform.position;
		targetDeliverForward.y = 0;
		// Horizontal reach from the deliverer to the pizza it carries, ignoring height.
		pizzaPositionLength = targetDeliverForward.magnitude;
		targetDeliverForward = deliver.transform.position - currentCustomer.transform.position;
		targetDeliverForward.y = 0;
		deliver.transform.forward = -targetDeliverForward.normalized;
		currentCustomer.transform.forward = deliver.transform.forward * -1f;
		Quaternion targetDeliverRotation = deliver.transform.rotation;
		Quaternion targetCustomerRotation = currentCustomer.transform.rotation;
		// The deliverer stops in front of the customer at twice that reach: a pizza held 0.4 ahead
		// puts the target 0.8 out along the customer's forward.
		targetPosition = currentCustomer.transform.forward * pizzaPositionLength * 2 + currentCustomer.transform.position;
		deliver.transform.rotation = deliverRotation;
		currentCustomer.transform.rotation = customerRotation;
		currentCustomer.soundTrigger.enabled = false;
		Debug.Log ("Pizza Distance Length" + pizzaPositionLength + " --> " + Time.time);
		deliver.transform.DORotate (targetDeliverRotation.eulerAngles, gameRule.positonAdjustDuration);
		// All three tweens share one duration, and the move's completion starts the handover.
		deliver.transform.DOMove (targetPosition, gameRule.positonAdjustDuration).OnComplete (BeginDeliverPizza);
		currentCustomer.transform.DORotate (targetCustomerRotation.eulerAngles, gameRule.positonAdjustDuration);
	}

	/// <summary>
	/// Begins the deliver pizza.
	/// </summary>
	public void BeginDeliverPizza ()
	{
		Debug.Log ("BeginDeliverPizza " + Time.time);
		CopyPizza ();
		DOTween.To (() => {
			return deliver.currentIkWeight;
		}, (x) => {
			deliver.currentIkWeight = x;
		}, 0, gameRule.ikWeightTweenDuration).SetDelay (gameRule.ikWeightTweenDelay).OnComplete (GetOn);
		DOTween.To (() => {
			return currentCustomer.currentIkWeight;
		}, (x) => {
			currentCustomer.currentIkWeight = x;
		}, 1, gameRule.ikWeightTweenDuration);

		if (!showLevelOneFirstStationComplete && Main.Sington ().GetUserData ().nowlevel == 1) {
			// The false flag makes the one-second delay follow the game's time scale.
			DOVirtual.DelayedCall (1f, () => {
				ShowTip_H_2 ();
			}, false);
			showLevelOneFirstStationComplete = true;
		}
	}

	private void ShowTip_H_2 ()
	{
		GameObject.Instantiate (Resources.Load ("Tip_H_2"));
	}

	private void ShowTip_H_3 ()
	{
		GameObject.Instantiate (Resources.Load ("Tip_H_3"));
	}

	//Copy pizza settings
	public void CopyPizza ()
	{
		Debug.Log ("CopyPizza " + Time.time);
		currentCustomer.pizzaRoot = Instantiate (deliver.pizzaRoot);
		// The clone is parented with worldPositionStays false, so its local pose is applied
		// relative to the deliverer.
		currentCustomer.pizzaRoot.transform.SetParent (deliver.transform, false);
		currentCustomer.InitPizza ();
		currentCustomer.pizzaRoot.transform.Rotate (Vector3.up * 180, Space.World);
		// The box child is turned a further 180 degrees around world up on top of the root's turn.
		currentCustomer.pizzaRoot.transform.FindChild ("PizzaBoxRoot").Rotate (Vector3.up * 180, Space.World);
		// The deliverer's own pizza is cleared, and the flag below marks the handover as done.
		deliver.SetPizza (null);
		gameRule.ShowMissionFeeCaculate ();
		PlayThankYouSound ();
		hasCopyPizza = true;
	}

	public void PlayThankYouSound ()
	{
		// The sound comes from the mission's first passenger, so getInList must not be empty.
		currentParkMission.getInList [0].PlaySound (ref currentParkMission.getInList [0].thankyouSound);
	}
	//Buses go
	public void GetOff ()
	{
		// The deliverer is detached from the bus keeping its world pose, with IK forced to 1
		// before it starts walking out.
		deliver.transform.SetParent (null, true);
		gameRule.ToggleCameraTarget (false);
		deliver.currentIkWeight = 1;
		deliver.UpdateIkWeight ();
		deliver.SetDrivingState (false);
		deliver.WalkToTarget (GetGetOffPath (currentParkMission.getInList [0].transform), false, true, false, EndGetOff);
	}

	public void EndGetOff ()
	{
		NotificationCenter.DefaultCenter.PostNotification (this, "BusPeopleGoOffOver");
		// A one-shot tip for level 2.
		if (!showLevelTwoFirstStationComplete && Main.Sington ().GetUserData ().nowlevel == 2) {
			DOVirtual.DelayedCall (1f, () => {
				ShowTip_H_3 ();
			}, false);
			showLevelTwoFirstStationComplete = true;
		}

	}

	public void SkipGetOff ()
	{
		// If the pizza was never copied, the sound and fee step from CopyPizza are done here, so
		// each happens exactly once.
		if (!hasCopyPizza) {
			PlayThankYouSound ();
			gameRule.ShowMissionFeeCaculate ();
		}

		SetSkipState ();
	}


	public void SetSkipState ()
	{
		// The deliverer is destroyed and rebuilt by the game rule, and the customer is marked as
		// served directly.
		Destroy (deliver.gameObject);
		deliver = null;
		CarParkGameRule.instanse.CreatDriver ();
		currentCustomer.SetGetPizza ();
		// The true flag runs the completion check on unscaled time, one second later.
		DOVirtual.DelayedCall (1, () => {
			CarParkGameRule.instanse.SkipCheckBusParkMissionComplete ();
		}, true);
		Destroy (currentParkMission.gameObject);
	}

	/// <summary>
	/// Gets the get off path.
	/// </summary>
	/// <returns>The get off path.</returns>
	/// <param name="targetPosition">Target position.</param>
	public List<Transform> GetGetOffPath (Transform targetPosition)
	{
		List<Transform> result = new List<Transform> ();
		Vector3 targetPositonLocal = transform.InverseTransformPoint (targetPosition.position);
		// Local z of zero or more means the target is ahead of the bus, which picks the head
		// corners; otherwise the tail corners are used.
		if (targetPositonLocal.z >= 0) {
			isWalkForwardDirection = true;
		} else {
			isWalkForwardDirection = false;
		}
		Transform additionTransform = null;
		result.AddRange (forwardPointList);
		// The right corner is only checked when a left corner was added. For a target at local
		// (3,0,5) with head-left at x 1 and head-right at z 4, head-left is added and head-right
		// is not, giving the forward points, head-left, then the target.
		additionTransform = NeedAdditionLeftPosition (targetPositonLocal, isWalkForwardDirection);
		if (additionTransform != null) {
			result.Add (additionTransform);
			additionTransform = NeedAdditionRightPosition (targetPositonLocal, isWalkForwardDirection);
			if (additionTransform != null) {
				result.Add (additionTransform);
			}
		}
		result.Add (targetPosition);
		return result;
	}

	public List<Transform> GetGetInPath (Transform startTransform)
	{
		List<Transform> result = new List<Transform> ();
		// The deliverer's walkPoints minus their last entry, reversed, so A, B, C, T becomes C, B,
		// A; walkPoints needs at least one entry or RemoveAt throws.
		result.AddRange (deliver.walkPoints);
		result.RemoveAt (result.Count - 1);
		result.Reverse ();
		return result;
	}


	public Transform NeedAdditionLeftPosition (Vector3 targetPositionLocal, bool forwardFlag)
	{
		Transform result = null;
		if (forwardFlag) {
			Vector3 additionPositionLocal = transform.InverseTransformPoint (additionHeadLeftPosition.position);
			// The head or tail left corner is returned only when the target lies further along
			// local x than that corner, and null otherwise.
			if (targetPositionLocal.x > additionPositionLocal.x) {
				result = additionHeadLeftPosition;
			}
		} else {
			Vector3 additionPositionLocal = transform.InverseTransformPoint (additionTrailLeftPosition.position);
			if (targetPositionLocal.x > additionPositionLocal.x) {
				result = additionTrailLeftPosition;
			}
		}
		return result;
	}

	public Transform NeedAdditionRightPosition (Vector3 targetPositionLocal, bool forwardFlag)
	{
		Transform result = null;
		if (forwardFlag) {
			Vector3 additionPositionLocal = transform.InverseTransformPoint (additionHeadRightPosition.position);
			// Ahead of the bus, the head-right corner is compared on local z; behind it, the
			// tail-right corner is compared on local x.
			if (targetPositionLocal.z < additionPositionLocal.z) {
				result = additionHeadRightPosition;
			}
		} else {
			Vector3 additionPositionLocal = transform.InverseTransformPoint (additionTrailRightPosition.position);
			if (targetPositionLocal.x > additionPositionLocal.x) {
				result = additionTrailRightPosition;
			}
		}
		return result;
	}

	#endregion
}
