using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's dialogs: the objective, the in-game message, level complete and level fail.
/// </summary>
public class Gameplay_Script_Handler : MonoBehaviour
{
    public GameObject objectiveDialog, inGameMessage, levelCompleteDialog, levelFailDialog;
    public Text inGameMessageText;
    public soundManagerGamePlay soundManager;
    public LevelTimer_System dayLightSystem;
    bool levelEnded;

    void Start()
    {
        soundManager.playGp(true);
        dayLightSystem.callDay_lightSystem();
    }

    public void display_objective_dailoug()
    {
        soundManager.dialogueBoxSound();
        objectiveDialog.SetActive(true);
    }

    public void display_objective_dailoug_InGame(string message)
    {
        soundManager.dialogueBoxSound();
        inGameMessageText.text = message;
        inGameMessage.SetActive(true);
    }

    /// <summary>
    /// Opens the next level for the menu, never past the 15 level buttons that levelCheck indexes.
    /// </summary>
    public void level_complete_dailoug()
    {
        if (EndLevel(levelCompleteDialog))
        {
            soundManager.playLevelComplete();
            int next = System.Math.Min(PlayerPrefs.GetInt("Selected_level", 1) + 1, 15);
            if (next > PlayerPrefs.GetInt("unlockLevel", 1))
            {
                PlayerPrefs.SetInt("unlockLevel", next);
            }
        }
    }

    /// <summary>
    /// TimeScript calls this on every frame while the timer is at 0; only the first call acts.
    /// </summary>
    public void level_fail_dailoug()
    {
        if (EndLevel(levelFailDialog))
        {
            soundManager.playLevelFail();
        }
    }

    bool EndLevel(GameObject dialog)
    {
        if (levelEnded)
        {
            return false;
        }
        levelEnded = true;
        GetComponent<TimeScript>().Stop = true;
        soundManager.playGp(false);
        dialog.SetActive(true);
        return true;
    }
}
