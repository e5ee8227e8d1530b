/*
 * Recolors material slot 4 of this renderer from the saved TruckSelected value: 2 uses colors[2],
 * 1 uses colors[1], and anything else uses colors[0].
 */
using UnityEngine;

public class SideBarColorChange : MonoBehaviour {
	public Material[] colors;
	Material[] mats;
	void Start () {
		Renderer rend = GetComponent<Renderer>();
		if(rend != null){
			if(PlayerPrefs.GetInt("TruckSelected",0)==2)
			{
				// The materials getter returns a copy, so the edited array has to be assigned back
				// to take effect.
				mats = rend.materials;
				mats[4] = colors[2];
				Debug.Log("truck 1");
				rend.materials =mats;
			}
			else if(PlayerPrefs.GetInt("TruckSelected",0) == 1)
			{
				mats = rend.materials;
				mats[4] = colors[1];
				Debug.Log("truck 2");
				rend.materials =mats;
			}
			else{
				mats = rend.materials;
				mats[4] = colors[0];
				rend.materials =mats;
			}
		}
	}
}
