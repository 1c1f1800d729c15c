/*
 * Adds no behaviour; only its presence on an object can be detected.
 */
using UnityEngine;

public class PizzaBox : MonoBehaviour {
}
