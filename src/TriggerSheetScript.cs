using UnityEngine;

public class TriggerSheetScript : MonoBehaviour {
	public bool  isOut ;
	public GameObject FrontTerminalProps;
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Each "BusBase" entry flips isOut, so entries alternate between showing and hiding the props.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.tag.Equals ("BusBase")) {
			isOut = !isOut;
			if (isOut == true) {
				FrontTerminalProps.SetActive (true);
			} else {
				FrontTerminalProps.SetActive(false);
			}
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
