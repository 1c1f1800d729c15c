/*
 * Handles a free-mode checkpoint hit: EnterMessage first adds one check through the target adder,
 * then notifies the game rule singleton.
 */
using UnityEngine;

public class FreeModeCar : MonoBehaviour
{
	//-------------------- Vars ------------------------
	public TargetAdder targetAdder;

	//-------------------- Unity Events ---------------------------
	void Start ()
	{

	}

	//-------------------- Functions ---------------------------

	public void EnterMessage()
	{
		targetAdder.AddOneCheck();
		CarParkGameRule.instanse.OnFreeModeCheckPointEnter();
	}
}
