/*
 * Handles the rate dialog's three choices, each of which plays the click sound first.
 */
using UnityEngine;

public class rateUs : MonoBehaviour {
    public GameObject RateUsButton,RateUsDialogue;
    public AudioSource ButtonClick;
	// Use this for initialization
	void Start () {
	
	}

    public void RateUsClicked()
    {
        ButtonClick.Play();
        if (RateUsDialogue.activeSelf)
        {
            RateUsDialogue.SetActive(false);
        }
        // The address comes from ConsoliAds.Instance.RateUsURL.
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());

    }

    public void NotNowClicked()
    {
        ButtonClick.Play();
        RateUsDialogue.SetActive(false);
    }
    public void NeverClicked()
    {
        ButtonClick.Play();
        RateUsDialogue.SetActive(false);
        // Only this choice saves anything: RateUs is stored as 1.
        PlayerPrefs.SetInt("RateUs",1);
    }
}
