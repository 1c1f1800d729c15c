using UnityEngine;

/// <summary>
/// Sits beside a customer's DancePeople. BusRoadInfo.CopyPizza hands it a copy of the driver's
/// pizza (still under the driver) while currentIkWeight is tweened up to 1.
/// </summary>
public class PizzaCustomer : MonoBehaviour
{
	public Collider soundTrigger;
	public GameObject pizzaRoot;

	/// <summary>
	/// How firmly the hands hold the pizza, 0..1; applied to the Animator's layer 1.
	/// </summary>
	public float currentIkWeight;

	void LateUpdate ()
	{
		GetComponent<Animator> ().SetLayerWeight (1, currentIkWeight);
		// Fully held, the pizza leaves the driver's hierarchy for the customer's.
		if (currentIkWeight >= 1 && pizzaRoot != null && pizzaRoot.transform.parent != transform) {
			SetGetPizza ();
		}
	}

	/// <summary>
	/// Shows the pizza it was handed.
	/// </summary>
	public void InitPizza ()
	{
		pizzaRoot.SetActive (true);
	}

	/// <summary>
	/// Ends holding its pizza, as after a skip: the driver that held the copy is destroyed, so the
	/// pizza is taken under the customer first.
	/// </summary>
	public void SetGetPizza ()
	{
		currentIkWeight = 1;
		if (pizzaRoot != null) {
			pizzaRoot.SetActive (true);
			pizzaRoot.transform.SetParent (transform, true);
		}
	}
}
