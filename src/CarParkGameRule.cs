using UnityEngine;
using GameDataEditor;

/// <summary>
/// The rule of the ingameDay scene. The level's stops (levelCreator.motorGetOnAreaList) open one at
/// a time; parking at the open one sends the driver out with its pizza (BusRoadInfo), and the
/// driver's return opens the next. The last return wins the level; a complaint that reaches the
/// level's maximum fails it.
/// </summary>
public class CarParkGameRule : MonoBehaviour
{
	public static CarParkGameRule instanse;

	public CarParkUICtrl uiCtrl;
	public BusRoadInfo busRoadInfo;
	public RCC_CarControllerV3 userCar;
	public SmoothFollow followCamera;
	public MissionArrow missionArrow;
	public Transform driverParent;
	public PizzaDeliver driverPrefab;
	public PeoplePrefabLoader peoplePrefabLoader;
	public LevelCreator levelCreator;
	public float emptyBusDoorDuration = 1.5f;
	public float positonAdjustDuration = 0.5f;
	public float ikWeightTweenDuration = 0.5f;
	public float ikWeightTweenDelay = 0.2f;

	/// <summary>
	/// The money a free-mode checkpoint pays.
	/// </summary>
	public int checkPointReward = 100;

	/// <summary>
	/// Free mode's checkpoints (Rings), shown only in free mode.
	/// </summary>
	public GameObject[] freeModeObjects;

	public float time;
	public float currentFee;
	public float tempCurrentFee;
	public int totalFee;
	public float currentComplaintValue;
	public bool caculateComplaint;
	public BusParkMission currentParkingMission;

	private GDELevelDataData level;

	/// <summary>
	/// The index of the open stop, or of the last one opened.
	/// </summary>
	public int missionIndex;

	/// <summary>
	/// The open stop's seconds left; below zero once its time has run out.
	/// </summary>
	private float missionTimeLeft;

	/// <summary>
	/// True from a stop's opening until the bus parks there.
	/// </summary>
	public bool missionOpen;

	/// <summary>
	/// Set by the win or the fail, so that each happens once and the clock stops.
	/// </summary>
	private bool isOver;

	void Awake ()
	{
		instanse = this;
	}

	void Start ()
	{
		level = Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel);
		bool freeMode = ModeInfo.GetSington ().IsInFreeMode ();
		// The bus is the saved car, with its paint, wheels and stats.
		PartyBus bus = userCar.GetComponent<PartyBus> ();
		bus.CarName = Main.Sington ().GetUserData ().nowcar;
		bus.FreashPartyBusSurface ();
		for (int i = 0; i < freeModeObjects.Length; i++) {
			freeModeObjects [i].SetActive (freeMode);
		}
		caculateComplaint = level.maxComplaintValue > 0 && !freeMode;
		NotificationCenter.DefaultCenter.AddObserver (this, "ParkComplete");
		NotificationCenter.DefaultCenter.AddObserver (this, "BusPeopleGoOffOver");
		NotificationCenter.DefaultCenter.AddObserver (this, "BusPeopleGoInOver");
		uiCtrl.InitLevelInfo (level);
		CreatDriver ();
		for (int i = 0; i < levelCreator.motorGetOnAreaList.Count; i++) {
			levelCreator.motorGetOnAreaList [i].CreatePeople (peoplePrefabLoader, 1);
		}
		levelCreator.HideAllArea ();
		ToggleCameraTarget (true);
		// Free mode has no stops: Rings lead the way instead.
		if (!freeMode) {
			OpenMission (0);
		}
	}

	void Update ()
	{
		if (isOver) {
			return;
		}
		time += Time.deltaTime;
		if (!missionOpen) {
			return;
		}
		missionTimeLeft -= Time.deltaTime;
		// For example, base 100, 12.5 s left and ratio 2 give 125; no time left gives the base.
		currentFee = level.missionBaseFeeList [missionIndex] + Mathf.Max (missionTimeLeft, 0) * level.TimeLeftRewardRatio;
		if (missionTimeLeft < 0 && caculateComplaint) {
			AddComplaint (level.timeOutComplaintSpeed * Time.deltaTime);
		}
	}

	/// <summary>
	/// Opens stop index: shows it, points the arrow at it, starts its clock and puts its pizza in
	/// the driver's box. Past the last stop the level is won.
	/// </summary>
	private void OpenMission (int index)
	{
		if (index >= levelCreator.motorGetOnAreaList.Count) {
			Win ();
			return;
		}
		missionIndex = index;
		missionOpen = true;
		currentParkingMission = null;
		BusParkMission stop = levelCreator.motorGetOnAreaList [index];
		stop.gameObject.SetActive (true);
		missionArrow.lookTarget = stop.transform;
		missionTimeLeft = level.missionTimeList [index];
		currentFee = level.missionBaseFeeList [index] + missionTimeLeft * level.TimeLeftRewardRatio;
		busRoadInfo.deliver.SetPizza (OpenStopPizza ());
	}

	/// <summary>
	/// The open stop's pizza, or null when no stop is open.
	/// </summary>
	Sprite OpenStopPizza ()
	{
		return missionOpen ? peoplePrefabLoader.GetPizzaSprite (level.missionType [missionIndex]) : null;
	}

	/// <summary>
	/// Posted by ParkArea. BusParkMission.ParkOK has set currentParkingMission just before, so a
	/// ParkArea that is not a stop is ignored.
	/// </summary>
	void ParkComplete (NotificationCenter.Notification note)
	{
		if (!missionOpen || currentParkingMission == null) {
			return;
		}
		missionOpen = false;
		userCar.canControl = false;
		NotificationCenter.DefaultCenter.PostNotification (this, "HideControlButtons");
		uiCtrl.ToggleSkipButton (true);
		busRoadInfo.GetOff ();
	}

	void BusPeopleGoOffOver (NotificationCenter.Notification note)
	{
		busRoadInfo.AdjustDeliverAndCustomerPositon ();
	}

	void BusPeopleGoInOver (NotificationCenter.Notification note)
	{
		SkipCheckBusParkMissionComplete ();
	}

	/// <summary>
	/// The stop's fee is earned as it stands when the pizza is handed over.
	/// </summary>
	public void ShowMissionFeeCaculate ()
	{
		tempCurrentFee = currentFee;
		totalFee += (int)currentFee;
		uiCtrl.ShowHappyFace ();
	}

	/// <summary>
	/// The driver is back in (or, after a skip, a new one sits there): the bus drives on to the
	/// next stop, or the level is won.
	/// </summary>
	public void SkipCheckBusParkMissionComplete ()
	{
		ToggleCameraTarget (true);
		NotificationCenter.DefaultCenter.PostNotification (this, "ShowControlButtons");
		uiCtrl.ToggleSkipButton (false);
		userCar.canControl = true;
		busRoadInfo.deliver.SetDrivingState (true);
		OpenMission (missionIndex + 1);
	}

	/// <summary>
	/// Raises the complaint (at most to the level's maximum). A new complaint level shows the angry
	/// face; the maximum fails the level.
	/// </summary>
	public void AddComplaint (float value)
	{
		int oldLevel = GetCurrentComplaintLevel ();
		currentComplaintValue = Mathf.Min (currentComplaintValue + value, level.maxComplaintValue);
		if (GetCurrentComplaintLevel () > oldLevel) {
			uiCtrl.ShowAngryFace ();
		}
		if (currentComplaintValue >= level.maxComplaintValue) {
			Fail ();
		}
	}

	/// <summary>
	/// How many of the level's complaintLevelValues the complaint has passed.
	/// </summary>
	public int GetCurrentComplaintLevel ()
	{
		int result = 0;
		for (int i = 0; i < level.complaintLevelValues.Count; i++) {
			if (currentComplaintValue > level.complaintLevelValues [i]) {
				result++;
			}
		}
		return result;
	}

	/// <summary>
	/// How many of the three star fees totalFee passes, with CarParkUICtrl's comparison (">"), so
	/// the stars shown in play are the stars earned.
	/// </summary>
	private int GetStars ()
	{
		int stars = 0;
		if (totalFee > level.g1stFee) {
			stars++;
		}
		if (totalFee > level.g2stFee) {
			stars++;
		}
		if (totalFee > level.g3stFee) {
			stars++;
		}
		return stars;
	}

	/// <summary>
	/// Once: keeps the best stars and fee, unlocks the next level when there is one, pays stars x
	/// level.money plus delivered stops x level.exItemMoney, and opens the win panel.
	/// </summary>
	public void Win ()
	{
		if (isOver) {
			return;
		}
		isOver = true;
		missionOpen = false;
		userCar.canControl = false;
		int stars = GetStars ();
		// Every stop is delivered (walked or skipped) before the win.
		int delivered = levelCreator.motorGetOnAreaList.Count;
		if (stars > level.nowStars) {
			level.nowStars = stars;
		}
		if (totalFee > level.MaxFeeRecord) {
			level.MaxFeeRecord = totalFee;
		}
		GDEUserDataData userData = Main.Sington ().GetUserData ();
		if (Main.Sington ().GetGameDate ().ContainsKey ("level" + (userData.nowlevel + 1))) {
			Main.Sington ().GetNowLevelData (userData.nowlevel + 1).isunlcok = true;
		}
		int starsBonus = stars * level.money;
		int goodsBonus = delivered * level.exItemMoney;
		userData.money += starsBonus + goodsBonus;
		uiCtrl.SetWinInfo (stars + "", "x" + level.money, starsBonus, delivered + "", "x" + level.exItemMoney, goodsBonus);
		uiCtrl.OpenWin ();
	}

	/// <summary>
	/// Once: the bus stops and the fail panel opens.
	/// </summary>
	private void Fail ()
	{
		if (isOver) {
			return;
		}
		isOver = true;
		missionOpen = false;
		userCar.canControl = false;
		uiCtrl.OpenFail ();
	}

	/// <summary>
	/// The camera follows the bus with its "Camera1" data, or the driver with "Camera2" (which
	/// BusRoadInfo mirrors in a reverse park): the data is copied into the camera's current
	/// cameraName, angleOffset and positionOffset.
	/// </summary>
	public void ToggleCameraTarget (bool onBus)
	{
		followCamera.target = onBus ? userCar.transform : busRoadInfo.deliver.transform;
		SmoothFollowData data = followCamera.ReturnCamera (onBus ? "Camera1" : "Camera2");
		followCamera.cameraName = data.name;
		followCamera.angleOffset = data.angleOffset;
		followCamera.positionOffset = data.positionOffset;
	}

	/// <summary>
	/// A new driver in its seat, holding the open stop's pizza.
	/// </summary>
	public void CreatDriver ()
	{
		PizzaDeliver driver = Instantiate (driverPrefab);
		driver.transform.SetParent (driverParent, false);
		driver.SetPizza (OpenStopPizza ());
		busRoadInfo.deliver = driver;
	}

	/// <summary>
	/// The skip button. Between the hand-over and the driver starting to walk back, a skip would
	/// leave the hand-over's tween to walk the new driver; it is ignored then.
	/// </summary>
	public void OnSkip ()
	{
		if (currentParkingMission != null && !(busRoadInfo.hasCopyPizza && !busRoadInfo.deliver.walkToTarget)) {
			currentParkingMission.SkipGetIn ();
		}
	}

	/// <summary>
	/// A free-mode checkpoint (Ring, FreeModeCar) pays checkPointReward.
	/// </summary>
	public void OnFreeModeCheckPointEnter ()
	{
		if (!ModeInfo.GetSington ().IsInFreeMode ()) {
			return;
		}
		GDEUserDataData userData = Main.Sington ().GetUserData ();
		userData.money += checkPointReward;
		uiCtrl.ShowCash_FreeMode_Text.text = "+" + checkPointReward;
		uiCtrl.ShowCash_FreeMode.PlayAnim ();
	}

	/// <summary>
	/// The restart button of the win, fail and exit panels.
	/// </summary>
	public void OnRestart ()
	{
		Loading.LoadScene ("ingameDay", "Loading");
	}

	/// <summary>
	/// The garage button of the win, fail and exit panels.
	/// </summary>
	public void OnBackGarage ()
	{
		Loading.LoadScene ("Garage", "Loading");
	}
}
