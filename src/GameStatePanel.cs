/*
 * Tracks a bonus reward tied to certain levels and drives its button, pointer, lock icon and
 * reward popup. On Start it picks the first unclaimed entry in luckyLevels at or above the
 * selected level. The reward flow shows a random sprite and grants gold. It then marks that entry
 * claimed in PlayerPrefs and moves on to the next entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStatePanel : MonoBehaviour
{

    public GameObject ref_HandPointing;
    public AudioClip CoinSound;
    /// <summary>
    /// Level numbers compared with UIController.SelectedLevel; entry i counts as claimed once the
    /// PlayerPrefs key "luckyLevelStatus" plus i holds 1.
    /// </summary>
    public int[] luckyLevels;
    int selectedLevel;
    int levelStatus;
    int currentLuckyLevel;
    public Text ref_BonusText;
    public Text ref_bonusMsg;
    public Button ref_Bonus_btn;
    public GameObject ref_congratsPanel;

    public Image ref_Locker;
    public Image ref_inventory;
    public Sprite[] ref_inventorySprites;

    int luckyNo;
    int luckyIndex;

    /// <summary>
    /// Only while this is true can updateBonusStatus unlock the bonus button.
    /// </summary>
    public bool isLevelClearState = false;


    SoundController soundController;

    void setLuckyLevelStatus()
    {
        selectedLevel = UIController.SelectedLevel;
        for (int i = 0; i < luckyLevels.Length; i++)
        {
            levelStatus = PlayerPrefs.GetInt("luckyLevelStatus" + i, 0);
            // Example: with luckyLevels {3, 6, 9}, level 5 and entry 1 unclaimed, index 1 is
            // chosen and the text shows level 6. If no entry matches, luckyIndex keeps its
            // previous value and the text is left unchanged.
            if (selectedLevel <= luckyLevels[i] && levelStatus == 0)
            {
                luckyIndex = i;
                currentLuckyLevel = luckyLevels[i];
                ref_BonusText.text = "on Level: " + currentLuckyLevel;

                updateBonusStatus();
                return;
            }

        }

    }
    void updateBonusStatus()
    {
        if (!isLevelClearState)
        {
            return;
        }

        // The button, pointer and lock change only on the lucky level itself; from an earlier
        // level the panel just shows the upcoming level number.
        if (selectedLevel == luckyLevels[luckyIndex])
        {
            ref_Bonus_btn.interactable = true;
            if (ref_HandPointing != null)
            {
                ref_HandPointing.SetActive(true);
            }
            if (ref_Locker != null)
            {
                ref_Locker.enabled = false;
            }
        }
    }

    void Start()
    {
        setLuckyLevelStatus();
        soundController = FindObjectOfType<SoundController>();
    }

    public void openStore()
    {
       


    }

    public void showRewardPOP()
    {

        // The upper bound is exclusive, so luckyNo runs from 1 to Length and every sprite can be
        // chosen.
        luckyNo = UnityEngine.Random.Range(1, ref_inventorySprites.Length + 1);
        Debug.Log("HELLO " + luckyNo);
        ref_inventory.sprite = ref_inventorySprites[luckyNo - 1];
        if (luckyNo == 1)
        {
            ref_bonusMsg.text = "You have been awarded with 100 Gold";
            Constants_.SetTotalCash(100);
           
        }
        else if (luckyNo == 2)
        {
            ref_bonusMsg.text = "You have been awarded with 150 Gold";
            Constants_.SetTotalCash(150);
           

        }
        else if (luckyNo == 3)
        {
            ref_bonusMsg.text = "You have been awarded with 200 Gold";
            Constants_.SetTotalCash(200);
           

        }





        ref_congratsPanel.SetActive(true);


    }

    /// <summary>
    /// The claim flag is saved before luckyIndex moves, so it lands on the entry that was just
    /// rewarded.
    /// </summary>
    public void disableCongratsPanel()
    {



        PlayerPrefs.SetInt("luckyLevelStatus" + luckyIndex, 1);
        luckyIndex = luckyIndex + 1;
        // Past the last entry the index is clamped, so the final lucky level stays shown; with
        // three entries, index 2 becomes 3 and is set back to 2.
        if (luckyIndex >= luckyLevels.Length)
        {
            luckyIndex = luckyLevels.Length - 1;
        }
        currentLuckyLevel = luckyLevels[luckyIndex];
        ref_BonusText.text = "On Level: " + currentLuckyLevel;
        ref_Bonus_btn.interactable = false;



        ref_congratsPanel.SetActive(false);


        if (ref_HandPointing != null)
        {
            ref_HandPointing.SetActive(false);
        }

        if (ref_Locker != null)
        {
            ref_Locker.enabled = true;
        }




    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Opens the congratulations panel without picking a reward; gold is granted only in
    /// showRewardPOP.
    /// </summary>
    public void bonusClick()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        ref_congratsPanel.SetActive(true);
    }
}
