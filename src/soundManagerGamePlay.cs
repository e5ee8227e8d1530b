/*
 * Holds the game's music and effect sources and two saved volume levels, MusicValue and FXValue in
 * PlayerPrefs. Music methods apply musicValue and effect methods apply soundValue just before each
 * Play, so a slider change reaches an effect the next time it plays. In the Main_Menu scene the
 * values are also copied into the two sliders, whose change handlers save them.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundManagerGamePlay : MonoBehaviour
{
    public AudioSource MainMenuMusic;
    public AudioSource SelectionScreenMusic;
    public AudioSource HeliSound;
    public float musicValue, soundValue;

    public AudioSource buttonClicked;
    public AudioSource levelComplete;
    public AudioSource levelFail;
    public AudioSource gp, objDialogue;
    public Slider musicBar, soundBar;

    private void Awake()
    {
        // Read in Awake so the values are set before Start methods, such as the menu's, play
        // music. The defaults are 0.8 for music and 0.6 for effects.
        musicValue = PlayerPrefs.GetFloat("MusicValue", 0.8f);
        soundValue = PlayerPrefs.GetFloat("FXValue", 0.6f);
    }

    void Start()
    {
        if (Application.loadedLevelName.Equals("Main_Menu"))
        {
            musicBar.value = musicValue;
            soundBar.value = soundValue;
        }
    }
    public void musicValueChanged(float val)
    {
        musicValue = val;
        PlayerPrefs.SetFloat("MusicValue", musicValue);

        // In Level1 only the gp track is adjusted live; in other scenes both menu tracks are.
        if (Application.loadedLevelName.Equals("Level1"))
        {
            gp.volume = musicValue;
        }
        else
        {
            MainMenuMusic.volume = musicValue;
            SelectionScreenMusic.volume = musicValue;

        }

    }
    public void soundValueChanged(float val)
    {
        // Only stored here; effect sources pick it up the next time they play.
        soundValue = val;
        PlayerPrefs.SetFloat("FXValue", soundValue);
    }

    public void PlayMainMenuMusic()
    {
        MainMenuMusic.volume = musicValue;
        MainMenuMusic.Play();
        Debug.Log("PlayMainMenuMusic ");
    }
    public void PlaySelectionScreenMusic()
    {
        SelectionScreenMusic.volume = musicValue;
        SelectionScreenMusic.Play();
    }

    public void StopMainMenuMusic()
    {
        MainMenuMusic.Stop();
    }
    public void StopSelectionScreenMusic()
    {
        SelectionScreenMusic.Stop();
    }

    public void playGp(bool check)
    {
        if (check)
        {
            gp.volume = musicValue;
            gp.Play();
        }
        else
        {
            // Pause, unlike Stop, keeps the track's playback position.
            gp.Pause();
        }
        
    }
    public void dialogueBoxSound()
    {
        objDialogue.volume = soundValue;
        objDialogue.Play();
    }
    public void playButtonClickedSound()
    {
        buttonClicked.volume = soundValue;
        buttonClicked.Play();
    }
    public void playLevelComplete()
    {
        levelComplete.volume = soundValue;
        levelComplete.Play();
    }
    public void playLevelFail()
    {
        levelFail.volume = soundValue;
        levelFail.Play();
    }
}
