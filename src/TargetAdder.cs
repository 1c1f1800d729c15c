/*
 * Counts calls to AddOneCheck in checkCount; nothing here resets it.
 */
using UnityEngine;

public class TargetAdder : MonoBehaviour {

	public int checkCount;

	public void AddOneCheck () {
		checkCount++;
	}
}
