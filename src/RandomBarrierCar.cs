using UnityEngine;

public class RandomBarrierCar : MonoBehaviour {

	/// <summary>
	/// Set in the Inspector.
	/// </summary>
	public BarrierCarType carType;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
