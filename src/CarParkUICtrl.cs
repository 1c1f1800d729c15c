/*
 * Drives the in-game HUD and result panels for a driving level, reading its state from gameRule
 * every frame. Update refreshes the clock, the speed readout and the distance travelled, then the
 * fee bars, the grade-star tweens and the complaint faces. InitLevelInfo must run before the fees
 * grow, because it fills the three grade thresholds and places their labels along the fee bar. The
 * pause and exit panels share one pattern: show and cancel any pending close, or hide and
 * deactivate after a delay keyed by a tween ID. The control layout shown in ctrls follows the
 * "CtrlType" preference.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

using DG.Tweening;
public class CarParkUICtrl : MonoBehaviour {
	/// <summary>
	/// Multiplies the car's velocity before both the speed readout and the distance total.
	/// </summary>
	public float speedScale=1;
	public CarParkGameRule gameRule;
	public Text gameTimeText;
	public Text infoText;
	public Text failInfoText;
	public Text speedText;
	public GameObject pause;
	public GameObject win;
	public GameObject fail;
	public Text goodText;
	public Text starCountText;//star count and good preform.
	public Text starRatioText;
	public Text starBonusText;
	public Text timeCountText;
	public Text timeRatioText;
	public Text timeBonusText;
	public Text goodCountText;
	public Text goodRatioText;
	public Text goodBonusText;
	public Text totalBonus;//total bouns get
	public Button skipButton;
	public Transform controlButtonsRoot;
	public Text kilometreCount;//kilometre left count
	public Text peopleBouns;//current people bouns.
	public float distanceValue=0;//记录总距离
	public GameObject blackmask;
	public bool isShowFail=false;
	public GameObject[] ctrls;
	public ImageSlot complaintSlot;//投诉度显示

	public GameObject[] complaintPassagerFaceArray;//投诉度人脸动画array，乘客侧

	public GameObject[] complaintDriverFaceArray;//投诉度人脸动画array，司机侧

	public int complaintLevel=0;//投诉度级别

	public RectTransform positionLimitUpRight;

	public RectTransform positionLimitDownLeft;

	public RectTransform passagerAngryRectTransform;//乘客不爽图标的transform

	public string passagerAngryTweenName = "FaceAngryTween";//乘客不爽的tweenName

	public string[] passagerAngrySounds;//乘客不爽音频

	public RectTransform passagerHappyRectTransform;//乘客高兴图标的transform

	public string passagerHappyTweenName = "FaceHappyTween";//乘客高兴的tweenName

	public string[] passagerHappySounds;//乘客高兴音频

	public int currentCountFee;//记录当前总金额

	public bool onlyShowNewStar = false;
	public List<string> uiStarGradeTween=new List<string>();//UI等级星星动画

	public List<float> targetGradeFees=new List<float>();//目标评级金额

	public Text countTotalText;
	public Text currentFeeCountText;

	public Text tempCurrentFeeText;

	//金额显示部分
	public Text[] uiStartGradeFeeTexts;//标记出来的金额文字

	public Vector2 uiStartGradeFeeLocalPositionLimit;//起始金额在横条上的横坐标边界
	public RectTransform[] uiStartGradeFeeTransforms;//标记出来的金额动态框

	public float fullValueOffset;//当表示满值的条的value为0时，还会有说明的金额动态框的偏移

	public float oldRecordCountFee=0;//旧记录总金额，该关卡历史总金额最多的一次

	public ImageSlot countFeeSlot;//最大金额展示条组件
	public Text currenMusicStateText;

	public PizzaBox pizzaBox;

	public GetRewardAnim ShowCash_FreeMode;
	public Text ShowCash_FreeMode_Text;

	// Exit 
	public GameObject Exit;

	public Text checkPointNumber;//关卡分数
	public Text CheckPointMulti;//分数倍数
	public Text CheckPointTotal;//关卡总分数

	private void Start() {
		Destroy(blackmask, 0.5f);
		FreashCtrl();
		distanceValue = 0;
	}
	public void OpenPause() {
		pause.SetActive(true);
		UITween.ShowTween("Pause");
		// Cancels a pending delayed deactivation from an earlier ClosePause, so reopening within a
		// second does not get switched off.
		DOTween.Kill("ClosePause");
	}

	public void ClosePause() {
		FreashCtrl();
		UITween.HideTween("Pause");
		// Deactivation waits one second for the hide tween to play, and the ID lets OpenPause
		// cancel it.
		DOVirtual.DelayedCall (1f, () => {
			pause.SetActive(false);
		}).SetId("ClosePause");
	}
	public void OpenExit() 
	{
		Exit.SetActive(true);
		UITween.ShowTween("Exit");
		// Same cancellation as in OpenPause, for the exit panel's pending close.
		DOTween.Kill("CloseExit");
	}
	public void CloseExit() {
		FreashCtrl();
		UITween.HideTween("Exit");
		DOVirtual.DelayedCall (1f, () => {
			Exit.SetActive(false);
		}).SetId("CloseExit");
	}
	/// <summary>
	/// Opens the fail panel once; later calls find isShowFail set.
	/// </summary>
	public void OpenFail() {
		if (!isShowFail) {
			isShowFail = true;
			MasterAudio.PlaySound("Fail");
			fail.SetActive(true);
			UITween.ShowTween("Fail");
		}
	}
	public void OpenWin() {
		win.SetActive(true);
		UITween.ShowTween("win");
	}

	public void FreashCtrl() {
		for (int i = 0; i < ctrls.Length; i++)
		{
			ctrls[i].SetActive(false);
		}
		// Every layout is hidden first, then the stored scheme index (default 0) is shown, so the
		// stored value must be a valid index into ctrls.
		ctrls[PlayerPrefs.GetInt("CtrlType", 0)].SetActive(true);
	}

	public void SetWinInfo(string starCount,string starsRatio,int starsTotalBouns,string goodsCount,string goodsRatio,int goodsTotalBouns) {
		starCountText.text=starCount;
		starRatioText.text=starsRatio;
		starBonusText.text=""+starsTotalBouns;

		goodCountText.text=goodsCount;
		goodRatioText.text=goodsRatio;
		goodBonusText.text=""+goodsTotalBouns;

		// The total is the sum of both bonuses, e.g. 300 + 150 shows 450.
		totalBonus.text=""+(starsTotalBouns+goodsTotalBouns);
	}

	private void Update() {
		FreashTime();
		FreshSpeed();
		FreshFeeAndComplaintInfo();
	}

	private void FreshFeeAndComplaintInfo() 
	{
		if(gameRule.caculateComplaint)
		{
			complaintLevel = gameRule.GetCurrentComplaintLevel ();
			// Faces show on the passenger side while anyone is in the boarding list and on the
			// driver side otherwise, and -1 hides every face on the other side.
			if (gameRule.busRoadInfo.currentGetInList.Count > 0) {
				SetFaceLevel (complaintPassagerFaceArray, complaintLevel);
				SetFaceLevel (complaintDriverFaceArray, -1);
			}
			else {
				SetFaceLevel (complaintPassagerFaceArray, -1);
				SetFaceLevel (complaintDriverFaceArray, complaintLevel);
			}
		}

		// currentCountFee only ever rises to the highest totalFee seen, so star tweens can fire
		// only on a new high.
		if(gameRule.totalFee>currentCountFee)
		{
			currentCountFee = gameRule.totalFee;
			// Each grade whose fee is exceeded plays its tween once, and the emptied name marks it
			// as done. With onlyShowNewStar, a grade also waits until the fee passes the old
			// record. E.g. thresholds 100, 200 and 300 with a fee of 250 play the first two tweens
			// and leave the third pending.
			for(int i=0;i<targetGradeFees.Count && i<uiStarGradeTween.Count;i++)
			{
				if(currentCountFee>targetGradeFees[i])
				{
					if(!onlyShowNewStar || currentCountFee>oldRecordCountFee)
					{
						if(uiStarGradeTween[i]!=string.Empty)
						{
							UITween.ShowTween(uiStarGradeTween[i]);
							uiStarGradeTween[i]=string.Empty;
						}
					}
				}
			}
		}
		countFeeSlot.FreshInfo(currentCountFee);

		countTotalText.text = currentCountFee + "";
		currentFeeCountText.text = (int)gameRule.currentFee + "";
		tempCurrentFeeText.text = (int)gameRule.tempCurrentFee + "";
		if (gameRule.caculateComplaint) {
			complaintSlot.FreshInfo (gameRule.currentComplaintValue);
		}
	}

	public void InitLevelInfo(GameDataEditor.GDELevelDataData currentLevelData)
	{
		oldRecordCountFee=currentLevelData.MaxFeeRecord;
		targetGradeFees.Add(currentLevelData.g1stFee);
		uiStartGradeFeeTexts[0].text=currentLevelData.g1stFee+"";
		// Each label sits along the bar at its fee's share of the full bar value (top grade plus
		// fullValueOffset), and Mathf.Lerp clamps that share to 0..1. E.g. fees 100 and 300 with
		// offset 0 give 0.33 for the first label, and the top label reaches the right limit only
		// when the offset is 0.
		float targetRatio=currentLevelData.g1stFee/(currentLevelData.g3stFee+fullValueOffset);
		uiStartGradeFeeTransforms[0].localPosition = new Vector3(Mathf.Lerp(uiStartGradeFeeLocalPositionLimit.x, uiStartGradeFeeLocalPositionLimit.y, targetRatio), uiStartGradeFeeTransforms[0].localPosition.y, uiStartGradeFeeTransforms[0].localPosition.z);
		targetGradeFees.Add(currentLevelData.g2stFee);
		uiStartGradeFeeTexts[1].text=currentLevelData.g2stFee+"";
		targetRatio=currentLevelData.g2stFee/(currentLevelData.g3stFee+fullValueOffset);
		uiStartGradeFeeTransforms[1].localPosition = new Vector3(Mathf.Lerp(uiStartGradeFeeLocalPositionLimit.x, uiStartGradeFeeLocalPositionLimit.y, targetRatio), uiStartGradeFeeTransforms[1].localPosition.y, uiStartGradeFeeTransforms[1].localPosition.z);
		targetGradeFees.Add(currentLevelData.g3stFee);
		uiStartGradeFeeTexts[2].text=currentLevelData.g3stFee+"";
		targetRatio=currentLevelData.g3stFee/(currentLevelData.g3stFee+fullValueOffset);
		uiStartGradeFeeTransforms[2].localPosition = new Vector3(Mathf.Lerp(uiStartGradeFeeLocalPositionLimit.x, uiStartGradeFeeLocalPositionLimit.y, targetRatio), uiStartGradeFeeTransforms[2].localPosition.y, uiStartGradeFeeTransforms[2].localPosition.z);

		countTotalText.text=gameRule.totalFee+"";
		currentFeeCountText.text = (int)gameRule.currentFee+"";
		// The bar's full value uses the same scale as the labels above, so the markers and the
		// fill agree; the record fee is passed as its second value.
		countFeeSlot.Init (currentLevelData.g3stFee+fullValueOffset,currentLevelData.MaxFeeRecord);


		// Without complaint scoring the bar is hidden, and Update leaves it untouched.
		if(gameRule.caculateComplaint) {
			complaintSlot.Init(currentLevelData.maxComplaintValue, currentLevelData.maxComplaintValue);
		}else {
			complaintSlot.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Shows only the element whose index equals targetLevel; -1 or any level outside the array
	/// hides them all.
	/// </summary>
	private void SetFaceLevel(GameObject[] targetArray, int targetLevel) {
		for (int i = 0; i < targetArray.Length; i++) {
			if (i == targetLevel) {
				targetArray [i].SetActive (true);
			} else {
				targetArray [i].SetActive (false);
			}
		}
	}
	public void ShowInfo(string info) {
		infoText.text = info;
		failInfoText.text = info;
		UITween.ShowTween("ShowInfo");
	}

	private void FreashTime() {
		// Splits seconds into minutes and seconds, e.g. 125.7 gives 02:05.
		int min = (int)(gameRule.time / 60);
		int sec = (int)(gameRule.time - min * 60);
		gameTimeText.text = min.ToString("00") + ":" + sec.ToString("00");
	}

	public void FreshSpeed() {
		Vector3 targetVelocity = gameRule.userCar.Rigidbody.velocity*speedScale;
		// Speed in m/s times 3.6 gives km/h.
		speedText.text = (targetVelocity.magnitude * 3.6f).ToString("f0");
		// The readout uses the full 3D speed, but the distance drops the vertical part, so
		// climbing or falling adds nothing to it.
		targetVelocity.y = 0;
		distanceValue+=targetVelocity.magnitude*Time.deltaTime;
	}

	public void SetGoodInfo(int current,int total) {
	}

	public bool ToggleSkipButton(bool targetFlg) {
		//通知全部tutorial完成 开启跳过功能 
		bool hasSkipButton=false;
		if (skipButton != null) {
			// The skip button can appear only once the stored level is above 3; below that it
			// stays hidden whatever targetFlg says.
			if(Main.Sington().GetUserData().nowlevel>3)
			{
				skipButton.gameObject.SetActive(targetFlg);
			}else{
				skipButton.gameObject.SetActive(false);
			}
			if (controlButtonsRoot != null) {
				// Control buttons shrink to zero while the skip option is requested and return to
				// full size otherwise.
				controlButtonsRoot.localScale = targetFlg? Vector3.zero:Vector3.one;
			}
			// Reports only whether a skip button is assigned, not whether it was shown.
			hasSkipButton=true;
		}
		return hasSkipButton;
	}

	public void ShowAngryFace(){
		// A running angry tween is not restarted, so rapid calls neither overlap the animation nor
		// stack sounds.
		if(!UITween.GetIsTweening(passagerAngryTweenName))
		{
			UITween.ShowTween(passagerAngryTweenName);
			// Random.Range with int bounds excludes the upper bound, so the modulo yields 0..n-1.
			// E.g. 3 sounds give a roll of 0..299, mapped to 0..2. The array must be non-empty.
			MasterAudio.PlaySound(passagerAngrySounds[UnityEngine.Random.Range(0,passagerAngrySounds.Length*100) % passagerAngrySounds.Length]);
		}
	}

	public void ShowHappyFace(){
		// Unlike ShowAngryFace, this replays on every call.
		UITween.ShowTween(passagerHappyTweenName);
		MasterAudio.PlaySound(passagerHappySounds[UnityEngine.Random.Range(0,passagerHappySounds.Length*100) % passagerHappySounds.Length]);
	}


}
