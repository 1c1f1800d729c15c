using UnityEngine;
using System;

/// <summary>
/// A saved placement: position and Euler rotation, in world space unless saved as local.
/// </summary>
[Serializable]
public class TransformInfo {

	public Vector3 position;
	public Vector3 rotation;
	public bool isLocal;

	/// <summary>
	/// isLocal: read the local values instead of the world ones. withRotation: save the rotation too.
	/// </summary>
	public void SaveInfo (Transform target, bool isLocal, bool withRotation) {
		this.isLocal = isLocal;
		position = isLocal ? target.localPosition : target.position;
		if (withRotation) {
			rotation = (isLocal ? target.localRotation : target.rotation).eulerAngles;
		}
	}

	public void LoadInfo (Transform target) {
		if (isLocal) {
			target.localPosition = position;
			target.localRotation = Quaternion.Euler(rotation);
		} else {
			target.position = position;
			target.rotation = Quaternion.Euler(rotation);
		}
	}

	public void Reset () {
		position = Vector3.zero;
		rotation = Vector3.zero;
		isLocal = false;
	}
}
