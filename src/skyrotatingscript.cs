using UnityEngine;



public class skyrotatingscript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns half a degree per second around Z.
		gameObject.transform.Rotate (0f, 0f, Time.deltaTime / 2f);
	}
}
