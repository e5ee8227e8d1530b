using UnityEngine;

public class TrigerSheetCollider : MonoBehaviour {

    public GameObject LiveCharcter;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Shows the character when the player enters. Nothing here hides it again.
    /// </summary>
    void OnTriggerEnter(Collider other) 
    {
        if(other.gameObject.tag=="Player")
        {
            LiveCharcter.SetActive(true);
        }

    }

}
