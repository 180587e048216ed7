/*
 * Stores, for each mission mode, how many levels are unlocked and the best star count for each
 * level in PlayerPrefs, and redraws a grid of ten level buttons from those values. Start seeds the
 * unlock count for the current mode, then CheckToUpdateLevelsUnlock locks every button and reopens
 * the first N with their saved stars. The static getters and setters build their keys from
 * UIController.SelectedMissionMode and SelectedLevel, so those values must be set before they are
 * called. Picking a level shows a random objective line and the play button, and play opens the
 * loading panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Indexed by level from 0. The refresh code expects at least 10 entries, each with at least 3
    /// star objects.
    /// </summary>
    public Stars[] levelwiseStars;
    public GameObject[] levelList;
    /// <summary>
    /// Entries 0 to 2 are cycled as unlocked art and entry 3 is the locked art.
    /// </summary>
    public Sprite[] LevelImgList;
    /// <summary>
    /// Cycles 0, 1, 2 to pick the unlocked sprite for each open level in turn.
    /// </summary>
    int LocalCounter;

    
    public GameObject[] totalObjectivesList;
    public GameObject LevelUIPanel;
    
    UIController uiController;
    SoundController soundController;

    public GameObject playBtn;
    public GameObject loadingPanel;

    public GameObject MsgPopUp;
    string[] LevelMsg = { "Be a brave heart and extinguish the fire.", "Grab your tools to accomplish the mission of saving people.", "Be the hero and run to the fire place to rescue people" };

    void OnEnable()
    {        
    }

    void Start () {
        // The refresh runs before the two controller lookups below because it uses neither of
        // them.
        Initialize();
        CheckToUpdateLevelsUnlock();
        uiController = FindObjectOfType<UIController>();
        soundController = FindObjectOfType<SoundController>();
    }

    void Initialize()
    {
        // The key is per mode, for example "MissionMode_2". Seeding it with 1 keeps level 1 of
        // every mode open.
        string storeVar = "MissionMode_" + UIController.SelectedMissionMode;
        if (!PlayerPrefs.HasKey(storeVar))
        {
            PlayerPrefs.SetInt(storeVar, 1);
        }
    }

    public static int GetTotalUnlockLevels()
    {
        // Returns 0 if the key was never seeded, which leaves every button locked.
        return PlayerPrefs.GetInt("MissionMode_" + UIController.SelectedMissionMode);
    }
    public static void SetTotalUnlockLevels()
    {
        // Unlocks the next level only when the played level is the highest unlocked one and is
        // below 10. Example: with 3 unlocked, finishing level 3 stores 4, finishing level 2 leaves
        // 3. Starting from 1, this keeps the count at 10 or less.
        if (UIController.SelectedLevel < 10)
        {
            if (UIController.SelectedLevel == GetTotalUnlockLevels())
            {
                PlayerPrefs.SetInt("MissionMode_" + UIController.SelectedMissionMode, GetTotalUnlockLevels() + 1);
            }
        }
    }

    public static int GetTotalStarsInEachLevel(int levelno)
    {
        // The key is per mode and 1-based level, for example "MissionModeStars_1_4". It defaults
        // to 0 stars.
        return PlayerPrefs.GetInt("MissionModeStars_" + UIController.SelectedMissionMode + "_" + levelno, 0);
    }

    /// <summary>
    /// Saves the run's stars only when they beat the stored count, clamped to 3. Example: 1 stored,
    /// LevelStar 2, newVal 2 is saved as 2.
    /// </summary>
    public static void SetTotalStarsInEachLevel(int newVal)
    {
        if (UIController.LevelStar > GetTotalStarsInEachLevel(UIController.SelectedLevel))
        {
            int val = newVal;
            if(val > 3)
            {
                val = 3;
            }
            PlayerPrefs.SetInt("MissionModeStars_" + UIController.SelectedMissionMode + "_" + UIController.SelectedLevel, val);
        }
    }

    void DisableAllStars()
    {
        // Assumes exactly 10 levels with 3 stars each.
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                levelwiseStars[i].totalStar[j].SetActive(false);
            }
        }
    }

    public void CheckToUpdateLevelsUnlock()
    {
        // Seeds again because PressedMissionMode may have switched the mode since Start, and the
        // new mode's key may not exist yet.
        Initialize();

        int allUnlokcedLevel = 0;
        int chkStar = 0;

        // Every button is first locked and given the locked sprite, so levels from a previous mode
        // don't stay open.
        for (int i = 0; i < 10; i++)
        {
            levelList[i].GetComponent<Button>().interactable = false;
            levelList[i].GetComponent<Image>().sprite = LevelImgList[3];
        }

        // A count of N opens levels 1..N, which are array indexes 0..N-1.
        allUnlokcedLevel = GetTotalUnlockLevels();

        DisableAllStars();

        LocalCounter = 0;

        for (int i = 0; i < allUnlokcedLevel; i++)
        {
            levelList[i].GetComponent<Image>().sprite = LevelImgList[LocalCounter];
            levelList[i].GetComponent<Button>().interactable = true;
            levelList[i].GetComponent<Image>().SetNativeSize();

            // Levels 1, 2, 3, 4 get sprites 0, 1, 2, 0.
            if (LocalCounter == 2)
            {
                LocalCounter = 0;
            }
            else
            {
                LocalCounter++;
            }

            // Stars are stored under the 1-based level number, hence i + 1. The setter clamps them
            // to 3, which matches the three star objects.
            chkStar = GetTotalStarsInEachLevel(i + 1);

            for (int j = 0; j < chkStar; j++)
            {
                levelwiseStars[i].totalStar[j].SetActive(true);
            }
        }
    }


    /// <summary>
    /// val is the 1-based level number. It is kept in SelectedLevel for the loading screen and for
    /// the unlock and star setters.
    /// </summary>
    public void LevelsClick(int val)
    {
        LevelObjectiveDescription(val);
        UIController.SelectedLevel = val;
        playBtn.SetActive(true);

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

    }


    public void PlayBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        // AdsManager is notified before the loading panel is shown.
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnLoading();
        }
        loadingPanel.SetActive(true);
    }

    public void BackBtnClicked()
    {
        // Hides the objective texts after a 0.1 s delay. Argument 0 selects the hide branch.
        StartCoroutine(WaitForDelay(0));
        // Moves the panel to x = 440 and keeps its y. Tween mode 2 plays the mission mode buttons
        // in reverse.
        LevelUIPanel.transform.localPosition = new Vector2(440f, LevelUIPanel.transform.localPosition.y);
        uiController.PlayTweenAnim(2);
        playBtn.SetActive(false);
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }


    IEnumerator WaitForDelay(int val)
    {
        yield return new WaitForSeconds(0.1f);
        if (val != 0)
        {

        }
        else
        {
            for (int i = 0; i < totalObjectivesList.Length; i++)
            {
                totalObjectivesList[i].SetActive(false);
            }
        }
    }


    void LevelObjectiveDescription(int val)
    {
        totalObjectivesList[0].SetActive(true);

        // The integer Range excludes its upper bound, so this picks 0, 1 or 2.
        int getRand = Random.Range(0, LevelMsg.Length);
        print("rand msg show "+ getRand);
        
        totalObjectivesList[0].GetComponent<Text>().text = LevelMsg[getRand];
    }

    [System.Serializable]
    public class Stars
    {
        public string name;
        public GameObject[] totalStar;
    }
}
