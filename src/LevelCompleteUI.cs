/*
 * Level-complete popup: on start it awards a star, unlocks levels, keeps the best star count for
 * the level, and shows and saves the score bonus.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;
public class LevelCompleteUI : BaseUI
{
    public static bool Removeads = false;
    public Text levelBonus_lbl;
    public Text starCollectBonus_lbl;
    public Text ringBonus_lbl;

    public Text totalBonus_lbl;

    int levelBonus;
    int starBonus;


    int ringBonus;
    int totalBonus;


    public GameObject doubleBonusBtn;
   
    public GameObject screenFader;

   

    void OnEnable()
    {
        screenFader.SetActive(false);
    }

    void Start()
    {
        // The extra star is given only when UIManager.isPlayerDieOnce is false.
        if(!UIManager.isPlayerDieOnce)
        {
            UIController.LevelStar++;

        }

        LevelSelection.SetTotalUnlockLevels();

        // The star count is saved only when it beats the stored count for the selected level, so a
        // weaker replay cannot lower it.
        if (LevelSelection.GetTotalStarsInEachLevel(UIController.SelectedLevel) < UIController.LevelStar)
        {
            LevelSelection.SetTotalStarsInEachLevel(UIController.LevelStar);

        }


        UpdateUI();
    }

    void UpdateUI()
    {
        levelBonus = 100;

        if(UIManager.isStarCollect)
        {
            starBonus = 50;
        }
        else
        {
            starBonus = 0;
        }
        // A fixed 100 plus 50 if any star was collected, giving either 150 or 100.
        totalBonus = levelBonus + starBonus;

        levelBonus_lbl.text = string.Empty + levelBonus;
        starCollectBonus_lbl.text = string.Empty + starBonus;
        totalBonus_lbl.text = string.Empty + totalBonus;

        // SetTotalScore adds to the saved total, so this bonus is added again every time the popup
        // starts.
        Constants_.SetTotalScore(totalBonus);
    }

    public void NextPressed()
    {
        Time.timeScale = 1;

        Next();

    }

}
