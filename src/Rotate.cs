using UnityEngine;

public class Rotate : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 90 degrees per second around Y, scaled by speed, independent of frame rate.
		transform.Rotate (new Vector3(0, 90, 0) * Time.deltaTime * speed); 
	}
}
