/*
 * Copies the wheel transform's local rotation onto this object every frame.
 */
using UnityEngine;

public class TireRotation : MonoBehaviour {
	public Transform wheel;
	void Update () {    
		transform.localEulerAngles = wheel.transform.localEulerAngles;
	}
}
