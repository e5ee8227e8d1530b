/*
 * Runs the main menu and level-selection screens. Awake and Start set up the ads and the menu
 * music, and the panel methods are wired to UI buttons that toggle child panels with a click
 * sound. Purchases go out through handlerIAPItem with this object as the receiver, and
 * PurchaseSuccessful applies the result. The unlocked-level count lives in the unlockLevel
 * PlayerPrefs key, and levelCheck turns it into enabled buttons. Normal play and rewarded play
 * both store Selected_level and load the shared Level1 scene; the rewarded path waits for the
 * video-completed event subscribed in OnEnable.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class Menus_Script_Handler : MonoBehaviour, IGSSInAppPurchases
{
    public GameObject inAppSheet;
    public GameObject RemoveAdsButton;
    public GameObject loadingScreenObject;
    public GameObject main_menu_screen, level_selection;
    public GameObject unlockAllButton;
    /// <summary>
    /// Level buttons in order. Entry i opens once the saved unlock count exceeds i, and children 0
    /// and 1 of each entry must carry an Image.
    /// </summary>
    public GameObject[] level;
    public int playerPrefUnlockValue;
    Color alphaValue;
    Image img;
    public soundManagerGamePlay soundManagerGamePlayhandler;
    public AudioSource ButtonClick;
    public GameObject RateusDialoge, Setting, aboutus;
    public bool inLevelSelection, usingSingle_LoadingScreen;
    public GameObject consoliPrefab;
    /// <summary>
    /// Level picked in WatchVideoClicked, kept until the reward event fires and PlayWatchVideoLevel
    /// reads it.
    /// </summary>
    int levelno;
    public GameObject videoNotAvailable;
    void Awake()
    {
        consoliPrefab.SetActive(true);
        // A stored RemoveAds flag of 1 hides the purchase button; any other value, including the
        // default 0, leaves it visible.
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 1)
        {
            RemoveAdsButton.SetActive(false);
        }
    }

    void OnEnable()
    {
        // Restored to 1 because the WaitForSeconds delays in this menu run on scaled time and
        // would never finish at 0.
        Time.timeScale = 1;
        // Cleared so that only a level started through PlayWatchVideoLevel carries the rewarded
        // flag.
        GameConstants.isWatchVideoPlayLevel = false;
        // Paired with the removal in OnDisable, so AwardUser is only called while this menu is
        // enabled.
        ConsoliAds.onRewardedVideoAdCompletedEvent += AwardUser;
    }

    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= AwardUser;
    }

    IEnumerator showBanner()
    {
        yield return new WaitForSeconds(3.0f);
        ConsoliPELDERIXUtills.showBanner();
    }

    // Use this for initialization
    void Start()
    {
        // GameJustStarted is static, so only the first menu load after launch delays the banner by
        // three seconds; later returns show it at once.
        if (GameConstants.GameJustStarted)
        {
            GameConstants.GameJustStarted = false;
            StartCoroutine(showBanner());
        }
        else
        {
            ConsoliPELDERIXUtills.showBanner();
        }
        soundManagerGamePlayhandler.PlayMainMenuMusic();
    }

    IEnumerator loadScreenDisplay()
    {
        loadingScreenObject.SetActive(true);
        yield return new WaitForSeconds(5);
        loadingScreenObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (main_menu_screen.activeSelf)
            {

                ConsoliPELDERIXUtills.showExitAd();
            }
        }
    }

    public void rateUSButton()
    {
        RateusDialoge.SetActive(true);
    }
    public void SettingClicked()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        Setting.SetActive(true);

    }
    public void SettingClickedOff()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        Setting.SetActive(false);

    }
    public void AboutUsOff()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        aboutus.SetActive(false);

    }
    public void AboutUsClicked()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        aboutus.SetActive(true);

    }


    /// <summary>
    /// Called back through the purchase interface. The two product checks are separate, so an
    /// unknown id changes nothing.
    /// </summary>
    public void PurchaseSuccessful(string Id)
    {
        if (Id.Equals("com.elritro.offroad.us.army.transport.removeads"))
        {
            RemoveAdsButton.SetActive(false);
            Debug.Log("remove ads succees");
            ConsoliPELDERIXUtills.removeAds();
            ConsoliPELDERIXUtills.logScreen("Remove Ads Inapp");
        }

        if (Id.Equals("com.elritro.offroad.us.army.transport.unlockall"))
        {
            Debug.Log("unlock trucks succees");
            unlockAllButton.SetActive(false);
            ConsoliPELDERIXUtills.logScreen("unlock all Inapp");
            // Sets the count to the number of level buttons, for example 12 for 12 buttons. The
            // rerun below then hides the unlock button and opens every level.
            PlayerPrefs.SetInt("unlockLevel", level.Length);
            level_selection_initaliztion();
        }
    }


    public void RemoveAdsButtonPressed()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        handlerIAPItem("com.elritro.offroad.us.army.transport.removeads");
    }
    public void UnlockAllButtonPressed()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        handlerIAPItem("com.elritro.offroad.us.army.transport.unlockall");

    }

    public void PurchaseFailed(string sku)
    {
    }

    public void handlerIAPItem(string id)
    {
        PELDERIXInAppPurchases.PurchaseItem(id, this);
    }

    public void playButton()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        soundManagerGamePlayhandler.StopMainMenuMusic();
        soundManagerGamePlayhandler.PlaySelectionScreenMusic();
        main_menu_screen.SetActive(false);
        level_selection.SetActive(true);
        inLevelSelection = true;
        level_selection_initaliztion();
    }

    public void ButtonTruckSelection()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        soundManagerGamePlayhandler.MainMenuMusic.Stop();
        soundManagerGamePlayhandler.PlaySelectionScreenMusic();
        level_selection.SetActive(false);
    }

    public void level_selection_initaliztion()
    {
        Time.timeScale = 1;
        // This read defaults to 0, so with no saved count the unlock button stays visible.
        if (PlayerPrefs.GetInt("unlockLevel") >= level.Length)
        {
            unlockAllButton.SetActive(false);
        }
        levelCheck();
    }
    public void levelCheck()
    {
        // Defaults to 1, so only level[0] opens when nothing is saved; a saved 3 opens level[0] to
        // level[2]. The count is the loop bound, so it must not exceed level.Length.
        playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel", 1);
        for (int i = 0; i < playerPrefUnlockValue; i++)
        {
            level[i].GetComponent<Button>().interactable = true;
            level[i].transform.GetChild(0).GetComponent<Image>().enabled = false;
            level[i].transform.GetChild(1).GetComponent<Image>().enabled = false;
        }
    }

    public void PlayLevel(int levelNumber)
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        // The loading screen goes up before the async load. Every level shares the Level1 scene
        // and is picked by Selected_level.
        loadingScreenObject.SetActive(true);
        PlayerPrefs.SetInt("Selected_level", levelNumber);
        SceneManager.LoadSceneAsync("Level1");

    }
    public void backButton()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        soundManagerGamePlayhandler.PlayMainMenuMusic();
        soundManagerGamePlayhandler.StopSelectionScreenMusic();
        main_menu_screen.SetActive(true);
        level_selection.SetActive(false);
        inLevelSelection = false;
    }


    public void PlayWatchVideoLevel()
    {
        GameConstants.isWatchVideoPlayLevel = true;
        loadingScreenObject.SetActive(true);
        PlayerPrefs.SetInt("Selected_level", levelno);
        SceneManager.LoadSceneAsync("Level1");
    }

    public void WatchVideoClicked(int levelNumber)
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        levelno = levelNumber;
        // If a rewarded video is ready, it is shown and the level starts later from AwardUser;
        // otherwise a notice shows for 1.5 seconds.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(4))
        {
            ConsoliPELDERIXUtills.showRewardedVideo();
            return;
        }
        videoNotAvailable.SetActive(true);
        Debug.Log("Video Not Available");
        StartCoroutine(HideVideoNotAvailable());
    }

    IEnumerator HideVideoNotAvailable()
    {
        yield return new WaitForSeconds(1.5f);
        videoNotAvailable.SetActive(false);
    }

    void AwardUser()
    {
        PlayWatchVideoLevel();
    }

    public void PolicyButton()
    {
        Application.OpenURL("http://studio.example/privacy/");
    }
}
