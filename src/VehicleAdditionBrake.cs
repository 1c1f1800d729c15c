/*
 * Adds braking on top of the car controller's own: on each frame where the car reports braking
 * above minApplyBrakeSpeed, its rigidbody speed is reduced while its direction of travel is kept.
 */
using DG.Tweening;
using ExtensityMethodLibrary;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VehicleAdditionBrake : MonoBehaviour {

	public RCC_CarControllerV3 targetCar;
	public float additionBrakeSpeed;
	public float currentSpeed;
	public float minApplyBrakeSpeed = 20;
	public float multi = 10;
	public bool inAdditionBrake;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		inAdditionBrake = false;
		currentSpeed = targetCar.Rigidbody.velocity.magnitude;
		if (targetCar.inbraking && currentSpeed > minApplyBrakeSpeed) {
			inAdditionBrake = true;
			// Speed falls by currentSpeed × multi × additionBrakeSpeed × deltaTime, e.g. 30 with
			// multi 10, additionBrakeSpeed 0.01, deltaTime 0.02 becomes 29.94.
			targetCar.Rigidbody.velocity = targetCar.Rigidbody.velocity.normalized * (currentSpeed - Time.deltaTime * (currentSpeed * multi * additionBrakeSpeed));


		}
	}
}
