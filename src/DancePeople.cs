/*
 * Walks a character along a path of waypoints to get on or off a vehicle, turning at a limited
 * rate and following the ground height found by SetGroundPosition. WalkToTarget sets the path and
 * the mode, StartWalkToTarget begins the walk, and Update steers until the last point is reached
 * or SkipWalk cuts the walk short. FinishWalkToTarget then tweens the character onto the final
 * point, hides or shrinks it after getting on, and posts FreshGoodCount. HasGetOn and HasGetOff
 * report that state.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

using DG.Tweening;
public class DancePeople : MonoBehaviour{
	public Transform[] walkPoints;
	public int nowPoint;
	public bool walkToTarget;
	public bool disableObjectWhenFinishGetOn;
	public LayerMask groundLayer;//这样人下来的时候不会传送到天上
	public float walkTime;//走路时间
	public float walkForwardSpeed=1;
	public float walkRotationSpeed=360;//人物走路转身速度
	public float walkUpSpeed=0.5f;//人物走路上坡速度
	public float detectAdvanceTime=0.5f;//提前0.5s判断地面
	public float thresholdCloseValue=0.3f;
	public int groundDetectOffset=1;
	public bool inGetOnState=true;//判断是上车 还是下车
	public Vector3 newTargetPosition; 
	public Vector3 forwardTargetPoisiton; 
	public Vector3 currentDistanceVector;

	//存储音效
	public bool isSwat=false;
	public Collider rayCastCollider;
	public string getOnSound;
	public string getOffSound;
	public string hurryUpSound;
	public string thankyouSound;

	void Start()
	{
		PlayStand();
	}

	public float CaculateWalkTime()
	{
		float target=0;
		Vector3 targetVector=Vector3.zero;
		// Sums the horizontal lengths from the current position to nowPoint and then between the
		// later points, e.g. legs of 3 and 4 metres at speed 1 give 7 seconds.
		for(int i=nowPoint;i<walkPoints.Length;i++)
		{
			if(i==nowPoint)
			{
				targetVector=walkPoints[i].position-transform.position;
			}else{
				targetVector=walkPoints[i].position-walkPoints[i-1].position;
			}
			targetVector.y=0;
			target+=targetVector.magnitude;
		}
		walkTime=target/walkForwardSpeed;
		return walkTime;
	}

	public void WalkToTarget(Transform[] points,bool isGetIn,bool startWalk,bool setInitPosition){
		walkPoints = points;
		inGetOnState=isGetIn;
		// Getting on without setInitPosition starts from where the character stands; otherwise the
		// character is placed on the first point at ground height.
		if(isGetIn && !setInitPosition)
		{
			nowPoint=0;
		}else{
			nowPoint=0;
			transform.position=new Vector3(walkPoints[0].position.x,transform.position.y,walkPoints[0].position.z);
			transform.position = GetGroundPosition (transform.position);
			// Getting off also takes the first point's facing and skips that point, since the
			// character already stands there.
			if(!inGetOnState)
			{
				transform.rotation=walkPoints[nowPoint].rotation;
				nowPoint++;
			}
		}
		CaculateWalkTime();
		if(startWalk)
		{
			StartWalkToTarget();
		}
	}

	public void SkipWalk()
	{
		if(walkToTarget)
		{
			// Lands on the end point in 0.1 s and switches to standing at once.
			FinishWalkToTarget(0.1f,true);
		}
	}

	public void StartWalkToTarget(){
		walkToTarget = true;
		PlayWalk ();
		gameObject.SetActive (true);

		if(!disableObjectWhenFinishGetOn)
		{
			// Restores full size, which an earlier get-on may have shrunk to 0.01.
			transform.localScale=Vector3.one;
		}
	}

	[ContextMenu("PlayWalk")]
	public void PlayWalk(){
		GetComponent<Animator>().CrossFade("IdleWalk",0.1f);
	}

	void FinishWalkToTarget(float crossFadeTime,bool withoutTween)
	{
		walkToTarget=false;
		if(inGetOnState)
		{
			if(disableObjectWhenFinishGetOn)
			{
				gameObject.SetActive(false);
			}else{
				transform.localScale=Vector3.one*0.01f;
			}
		}
		newTargetPosition = GetGroundPosition (walkPoints [walkPoints.Length - 1].position);
		if (withoutTween) {
			// SetUpdate(true) runs these tweens independent of Time.timeScale, so they finish even
			// while the game is paused.
			transform.DOMove (newTargetPosition, crossFadeTime).SetUpdate(true);
			transform.DORotate(walkPoints[walkPoints.Length-1].rotation.eulerAngles, crossFadeTime).SetUpdate(true);
			PlayStand ();
		} else {
			transform.DOMove (newTargetPosition, crossFadeTime).SetUpdate(true);
			transform.DORotate(walkPoints[walkPoints.Length-1].rotation.eulerAngles, crossFadeTime).SetUpdate(true);
			PlayStand (crossFadeTime);
		}
	    // Posted both after a natural finish and after a skip.
	    NotificationCenter.DefaultCenter.PostNotification(this,"FreshGoodCount");
	}

	void PlayStand(float crossFadeTime) {
		GetComponent<Animator> ().CrossFade ("IdleStand", crossFadeTime);
	}

	[ContextMenu("PlayStand")]
	void PlayStand(){
		GetComponent<Animator>().Play("IdleStand");
	}


	void SetSpeed()
	{
        GetComponent<Animator>().speed = 1;
	}

	void Update () {
		if(walkToTarget)
		{
			Quaternion originalRotation=transform.rotation;
			// Setting forward yields the yaw toward the point. The rotation is then restored and
			// turned toward that yaw at walkRotationSpeed degrees per second, so pitch is ignored.
			transform.forward= walkPoints[nowPoint].position - transform.position;
			Vector3 rotationTargetEuler=new Vector3(0,transform.eulerAngles.y,0);
			transform.rotation=originalRotation;
			transform.rotation=Quaternion.RotateTowards(transform.rotation,Quaternion.Euler(rotationTargetEuler),walkRotationSpeed*Time.deltaTime);
			transform.Translate(0,0,walkForwardSpeed*Time.deltaTime);
			currentDistanceVector=transform.position - walkPoints[nowPoint].position;
			currentDistanceVector.y=0;
			// Farther than one look-ahead step (1 × 0.5 = 0.5 m by default), the ground is sampled
			// both here and that far ahead and the higher one wins, so climbs start early; near
			// the point, the point's own ground is used.
			if(currentDistanceVector.magnitude>walkForwardSpeed*detectAdvanceTime)
			{
				newTargetPosition = GetGroundPosition (transform.position);
				forwardTargetPoisiton=GetGroundPosition(transform.position+transform.forward*walkForwardSpeed*detectAdvanceTime);
				if(forwardTargetPoisiton.y>newTargetPosition.y)
				{
					newTargetPosition.y=forwardTargetPoisiton.y;
				}
			}else{
				newTargetPosition = GetGroundPosition (walkPoints [nowPoint].position);
			}
						
			// A dead band of walkUpSpeed × 0.05 (0.025 by default) keeps the height from jittering
			// around the target.
			if(transform.position.y>newTargetPosition.y+walkUpSpeed*0.05f)
			{
				transform.Translate(0,-walkUpSpeed*Time.deltaTime,0);
			}
			else if(transform.position.y<newTargetPosition.y-walkUpSpeed*0.05f)
			{
				transform.Translate(0,walkUpSpeed*Time.deltaTime,0);
			}
			if(isSwat==false)
			{
				if(inGetOnState)
				{
					if(nowPoint==walkPoints.Length-1 || (nowPoint==walkPoints.Length-2))
					{
						// The get-on sound plays once within range (PlaySound clears the field); the
						// distance counts the rest of the path over the last two points.
						if((nowPoint==walkPoints.Length-1 && currentDistanceVector.magnitude<=SoundsStmosphere.Instance.getOnDistanceOffset) || (nowPoint==walkPoints.Length-2 && (Vector3.Distance (walkPoints [nowPoint].position, walkPoints [nowPoint+1].position) + currentDistanceVector.magnitude)<=SoundsStmosphere.Instance.getOnDistanceOffset))
						{
							PlaySound(ref getOnSound);
						}
					}
				}else{
					// The get-off sound plays once the character is on the second leg and at least
					// getOffDistanceOffset away from the first point.
					if(nowPoint==1)
					{
                        Vector3 tempVector = transform.position - walkPoints[(nowPoint - 1)].position;tempVector.y=0;
						if(tempVector.magnitude>=SoundsStmosphere.Instance.getOffDistanceOffset)
						{
							PlaySound(ref getOffSound);
						}
					}
				}
			}
			// A horizontal distance under thresholdCloseValue counts as arrival, and after the
			// last point the walk ends with a 0.5 s crossfade.
			if(currentDistanceVector.magnitude<thresholdCloseValue)
			{
				nowPoint++;
				if(nowPoint==walkPoints.Length)
				{
					FinishWalkToTarget(0.5f,false);
				}else{
					if(inGetOnState)
					{
						CheckUpHillState();
					}
				}
			}
		}
	}

	void CheckUpHillState()
	{
		// Waypoints whose name contains UphillWalk switch to the uphill animation.
		if(walkPoints[nowPoint].name.Contains("UphillWalk"))
		{
			GetComponent<Animator>().CrossFade("UphillWalk",0.5f);
		}else{
			PlayWalk();
		}
	}

	public Vector3 GetGroundPosition (Vector3 sourcePosition) {
		return SetGroundPosition.GetGroundPosition (sourcePosition, groundDetectOffset, groundLayer);
	}

	public bool HasGetOn()
	{
		// True only when a path was assigned, walking has stopped and the mode was get-on;
		// HasGetOff mirrors this for get-off.
		if(walkPoints.Length>0)
		{
			if(walkToTarget==false && inGetOnState==true)
			{
				return true;
			}
		}
		return false;
	}

	public bool HasGetOff()
	{
		if(walkPoints.Length>0)
		{
			if(walkToTarget==false && inGetOnState==false)
			{
				return true;
			}
		}
		return false;
	}

	public void PlaySound (ref string targetSound) {

		// Names of one character or less are ignored.
		if(targetSound!=null && targetSound.Length>1){
			Debug.Log(gameObject +" -> Play Sound :" +targetSound);
			MasterAudio.PlaySound(targetSound);
			// Clears the caller's field, so the sound plays once.
			targetSound=string.Empty;
		}
	}
}
