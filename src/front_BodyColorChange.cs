/*
 * Recolors material slot 1 of this renderer by TruckSelected: 2 picks colors[2], 1 picks
 * colors[1], and any other value or no saved value picks colors[0].
 */
using UnityEngine;

public class front_BodyColorChange : MonoBehaviour {

	public Material[] colors;
	Material[] mats;

	void Start () {
		Renderer rend = GetComponent<Renderer>();
		if(rend != null){
			if(PlayerPrefs.GetInt("TruckSelected",0) ==2)
			{
				// The getter returns a copy of the array, so it is copied, edited and assigned
				// back.
				mats = rend.materials;
				mats[1] = colors[2];
				rend.materials =mats;
			}
			else if(PlayerPrefs.GetInt("TruckSelected",0) == 1)
			{
				mats = rend.materials;
				mats[1] = colors[1];
				rend.materials =mats;
			}
			else{
				mats = rend.materials;
				mats[1] = colors[0];
				rend.materials =mats;
			}
		}
	}
}
