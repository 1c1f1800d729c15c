/*
 * Keeps public fields for a car controller, its wheels, an anchor, a target and steering values,
 * and eases the controller's steer input toward a wanted value. Init switches the component off,
 * and its frame callbacks do nothing.
 */
using System;
using DG.Tweening;
using ExtensityMethodLibrary;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VehiclePositionAiControl :MonoBehaviour{

    public WheelCollider[] steeringAngleWheels;

    public RCC_CarControllerV3 carTarget;
    public Transform anchorPosition;
    public bool ignoreHeighDistance = true;
    public float steerInputMoveSpeed = 0.5f;
    public AiPointCondition pointCondition;

    public bool steerInputLimit;
    public float steerInputLimitValue;
    public float carSteerInput;
    public float carMotoInput;
    public float carCurrentSpeed;
    public bool brakeState;
    public float carMinTurnDiameter;
    public float carWheelbase;
    public float radiuSteerAngle;
    public float radiuSteerAngleSin;

    public System.Action moveActionFinishCallBack;
    public float currentDistance;
    public float preDistance;
    public Transform targetPosition;
    public Vector3 currentDistanceVector;
    public Vector3 currentDistanceInverseVector;
    public float currentInitCaculateSteerAngle;
    public float currentCaculateSteerAngle;
    public float currentWantedSteerAngle;
    public float currentSteerInput;
    public bool inTestMode;
    public Transform testPosition;

    public void Init()
    {
        // Turning the behaviour off stops Unity from calling Update on it until something sets
        // enabled back to true.
        enabled = false;
    }

    public bool inActionState;
    // Use this for initialization
    void Start () {
		
	}

    

    // Update is called once per frame
    void Update () {

    }

    

    private void SetCarTargetSteering(float targetSteeringInput, float maxDelta)
    {
        
        // MoveTowards changes steer input by at most maxDelta per call and never overshoots. For
        // example, from 0 toward 1 with maxDelta 0.5 it gives 0.5, then 1, then stays at 1.
        carTarget.steerInput = Mathf.MoveTowards(carTarget.steerInput, targetSteeringInput, maxDelta);
    }


    public void BeginMoveTargetPosition(Transform targetPositionTrasnform,AiPointCondition targetPointCondition,Action callBack)
    {
        

    }

    public  void EndMoveAction()
    {

    }


}
