/*
 * Fills a UI progress bar while the Player stays in this trigger. Once the bar is full, it sets
 * the Soldiers walking and reports the parking to the parent's LevelsArchitecture, passing last as
 * the argument. Leaving the trigger hides and empties the bar, so the fill has to finish in one
 * uninterrupted stay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Parking : MonoBehaviour
{

    public bool last;
    public GameObject ParkingBar;
    public GameObject[] Soldiers;
    /// <summary>
    /// Added to fillAmount on each stay callback. Starting from 0, the bar takes about 100
    /// callbacks to reach 1, since Image.fillAmount is clamped at 1.
    /// </summary>
    float speed = 0.01f;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ParkingBar.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ParkingBar.SetActive(false);
            ParkingBar.GetComponent<Image>().fillAmount = 0f;
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (ParkingBar.GetComponent<Image>().fillAmount == 1f)
            {
                for (int i = 0; i < Soldiers.Length; i++)
                {
                    Soldiers[i].GetComponent<Animator>().enabled = true;
                    Soldiers[i].GetComponent<lookAt>().StartWalking();
                }
                if (last)
                {
                    gameObject.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(true);
                }
                else
                {
                    gameObject.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(false);
                }
                gameObject.SetActive(false);
                ParkingBar.GetComponent<Image>().fillAmount = 0f;
                ParkingBar.SetActive(false);

            }
            else
            {
                ParkingBar.GetComponent<Image>().fillAmount += speed;
            }
        }
    }

}
