using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The driver: a DancePeople that carries the open stop's pizza to its customer and walks back.
/// DancePeople's Update does the walking; this class adds its work in LateUpdate only.
/// </summary>
public class PizzaDeliver : DancePeople
{
	/// <summary>
	/// The carried pizza; its child PizzaBoxRoot holds the Image that shows the pizza sprite.
	/// </summary>
	public GameObject pizzaRoot;

	/// <summary>
	/// How firmly the hands hold the pizza, 0..1; applied to the Animator's layer 1.
	/// </summary>
	public float currentIkWeight = 1;

	private System.Action onArrive;

	/// <summary>
	/// A driver is created in its seat (CarParkGameRule.CreatDriver), so it starts in the driving
	/// pose instead of DancePeople's standing one.
	/// </summary>
	void Start ()
	{
		SetDrivingState (true);
	}

	void LateUpdate ()
	{
		UpdateIkWeight ();
		// DancePeople clears walkToTarget when the last point is reached.
		if (onArrive != null && !walkToTarget) {
			System.Action arrive = onArrive;
			onArrive = null;
			arrive ();
		}
	}

	public void UpdateIkWeight ()
	{
		GetComponent<Animator> ().SetLayerWeight (1, currentIkWeight);
	}

	public void SetDrivingState (bool isDriving)
	{
		GetComponent<Animator> ().Play (isDriving ? "Driving" : "IdleStand");
	}

	/// <summary>
	/// Shows the sprite on the pizza box; null empties it.
	/// </summary>
	public void SetPizza (Sprite pizza)
	{
		Image box = pizzaRoot.transform.FindChild ("PizzaBoxRoot").GetComponentInChildren<Image> ();
		box.sprite = pizza;
		box.enabled = pizza != null;
	}

	/// <summary>
	/// DancePeople's walk along the points; onArrive is called once, in the LateUpdate of the frame
	/// the walk ends.
	/// </summary>
	public void WalkToTarget (List<Transform> points, bool isGetIn, bool startWalk, bool setInitPosition, System.Action onArrive)
	{
		this.onArrive = onArrive;
		WalkToTarget (points.ToArray (), isGetIn, startWalk, setInitPosition);
	}
}
