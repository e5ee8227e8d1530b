/*
 * Chooses one Weather entry at random on Start and applies its skybox and three ambient gradient
 * colors to RenderSettings. A Rainy entry also turns on the Rain object.
 */
using UnityEngine;
public class WeatherSystem : MonoBehaviour
{
	public enum WeatherType
	{
		Sunny,
		Cloudy,
		Night,
		Rainy,
		ThickClouds
	}

	[System.Serializable]
	public class Weather
	{
		public WeatherType weatherType;
		public Material skybox;
		public Color skyGradient;
		public Color equatorGradient;
		public Color groundGradient;

	}
    public GameObject Rain;
	[SerializeField]
	public Weather[] weathers;
	void Update ()
	{
		
	}
	public void Start ()
	{
		// The int overload excludes the upper bound, so every entry is equally likely; the array
		// needs at least one entry.
		int index = Random.Range (0, weathers.Length);
		RenderSettings.skybox = weathers [index].skybox;
		RenderSettings.ambientSkyColor = weathers [index].skyGradient;
		RenderSettings.ambientEquatorColor = weathers [index].equatorGradient;
		RenderSettings.ambientGroundColor = weathers [index].groundGradient;
        if (weathers [index].weatherType == WeatherType.Rainy) {
            Rain.SetActive(true);
        }
	}
	
}
