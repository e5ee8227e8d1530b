/*
 * Holds a spline-following vehicle still while the Player is inside its trigger and starts it
 * again on exit. Movement is paused or resumed on the splineMove component. The Animation on each
 * of the first four children under child 0 is stopped or played along with it.
 */
using UnityEngine;
using SWS;
public class TrafficMovementHandler : MonoBehaviour
{
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{			
			// Child 0 must have at least four children, each with an Animation component.
			gameObject.GetComponent<splineMove>().Pause();
			gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).GetChild (1).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).GetChild (2).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).GetChild (3).gameObject.GetComponent<Animation> ().Stop ();
		}
	}
	void OnTriggerStay(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			
			// Repeated on every stay callback, so the vehicle stays held for the whole overlap.
			gameObject.GetComponent<splineMove>().Pause();
			gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).GetChild (1).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).GetChild (2).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).GetChild (3).gameObject.GetComponent<Animation> ().Stop ();
		}
	}
	void OnTriggerExit(Collider col)
	{
		// Resumes the path and plays the animations on children 0 to 3 again.
		if(col.gameObject.tag == "Player")
		{			
			gameObject.GetComponent<splineMove>().Resume();
			gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<Animation> ().Play ();
			gameObject.transform.GetChild (0).GetChild (1).gameObject.GetComponent<Animation> ().Play ();
			gameObject.transform.GetChild (0).GetChild (2).gameObject.GetComponent<Animation> ().Play ();
			gameObject.transform.GetChild (0).GetChild (3).gameObject.GetComponent<Animation> ().Play ();
		}
	}
}
