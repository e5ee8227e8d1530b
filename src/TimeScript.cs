/*
 * Counts TimerVal down once per second through a coroutine that restarts itself, started in
 * OnEnable. It shows either plain seconds or mm:ss, and Stop freezes both the count and the text.
 * Update calls the level-fail dialog on this object's Gameplay_Script_Handler whenever the value
 * is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TimeScript : MonoBehaviour
{
	public Text TimerText;
	public float TimerVal;
	float minutes;
	float seconds;
	public bool mm_ss;
	public bool Stop;
	// Use this for initialization
	void Start () {
		TimerText.text = TimerVal.ToString ();
	}
	void OnEnable()
	{
		StartCoroutine (TimeCounter());
	}
	IEnumerator TimerStart()
	{
		yield return new WaitForSeconds(3f);
		StartCoroutine (TimeCounter());
	}
	IEnumerator TimeCounter()
	{
		yield return new WaitForSeconds(1f);
		if (!Stop) {
			TimerVal = TimerVal - 1;
		}
		if (mm_ss) {
			// Example: 125 gives 2 minutes and 5 seconds, shown as 02:05.
			minutes = Mathf.Floor (TimerVal / 60);
			seconds = (TimerVal % 60f);
			if (!Stop) {
				TimerText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
			}
		} else {
			if (!Stop) {
				TimerText.text = TimerVal.ToString ();
			}
		}
		StartCoroutine (TimeCounter()); 
	}
	void Update()
	{
		if (TimerVal == 0) {
			gameObject.GetComponent<Gameplay_Script_Handler> ().level_fail_dailoug ();
		}
	}

}
