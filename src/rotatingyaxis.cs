/*
 * Spins about Y by one degree per frame, so the speed follows the frame rate.
 */
using UnityEngine;

public class rotatingyaxis : MonoBehaviour {
	float yAngle;
	void Start()
	{
		
	}
	void Update() {
		transform.eulerAngles = new Vector3(270, yAngle, 0);
		yAngle++;
	}
}
