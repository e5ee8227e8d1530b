/*
 * Picks the weather once at start. Random.Range(0, 10) gives 0 to 9: 1 or 9 (20%) turns on rain, 3
 * or 7 (20%) turns on snow, and the other six values leave the day lighting and skybox as they
 * were.
 */
using UnityEngine;

public class RainAndSnow : MonoBehaviour {
	public GameObject DirectionalLightDay;
	public GameObject DirectionalLightRainandSnow;
	public GameObject rainCamera;
	public GameObject snowCamera;
	public Material rainAndSnowSkybox;
	public bool isRain;
	// Use this for initialization
	void Start () {
		int _value = Random.Range (0, 10);
		if (_value == 1 || _value == 9) {			
			isRain = true;
			CommonSettings ();
		} else if (_value == 3 || _value == 7) {			
			isRain = false;
			CommonSettings ();
		}
	}
	void CommonSettings()
	{
		DirectionalLightDay.SetActive (false);
		DirectionalLightRainandSnow.SetActive (true);
		RenderSettings.ambientLight = new Color32(176, 170, 155, 255);
		RenderSettings.skybox = rainAndSnowSkybox;
		if(isRain)
		{
			Rain();
		}
		else 
		{
			Snow ();
		}
	}
	void Rain ()
	{
		rainCamera.SetActive (true);
	}
	void Snow()
	{
		snowCamera.SetActive (true);
	}
}
