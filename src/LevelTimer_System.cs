using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the day-light cycle; nothing moves until callDay_lightSystem has run and its delay has
/// passed.
/// </summary>
public class LevelTimer_System : MonoBehaviour {
	public GameObject directionalLight;
	public float directionalLight_Rotation_TimingLevel;
	public float dividingFactor;
	public float factor_ForIntensity;
	public bool limitTill_now;
	public bool toggle_sunlight;
	void  Awake (){
	}
	void  Start (){
	
	}

	// Update is called once per frame
	void  Update (){
	if(limitTill_now){
	if(directionalLight.transform.eulerAngles.x < 90 && !toggle_sunlight){
	directionalLight.GetComponent<Light>().intensity += factor_ForIntensity;
	}else{
	
	directionalLight.GetComponent<Light>().intensity -= factor_ForIntensity;
	}
			float turn = Time.deltaTime/dividingFactor;
			directionalLight.transform.Rotate(turn,0,0);
	// Within one frame's turn of 90, as eulerAngles.x folds back below 90 once the sun passes it.
	if(directionalLight.transform.eulerAngles.x >= 90 - turn){
	toggle_sunlight = true;
	}
	}
	}
	
	/// <summary>
	/// Each call starts another coroutine; the flag is only ever set to true.
	/// </summary>
	public void callDay_lightSystem (){
	StartCoroutine(levelTiming_System());
	}
	IEnumerator levelTiming_System (){
	yield return new WaitForSeconds(directionalLight_Rotation_TimingLevel);
	limitTill_now = true;
	}
	}
