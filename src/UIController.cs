/*
 * Drives the main menu. It holds the static selection state (mission mode, level, star result)
 * that LevelSelection and the loading screen read, shows cash and score from Constants_, and
 * routes menu buttons to sounds, AdsManager calls and popups. Awake gives AdsManager the canvas
 * before Start shows the banner and logs the menu event. Choosing a mission mode sets
 * SelectedMissionMode first and then refreshes the level grid. The store and free-cash popups are
 * created from prefabs, and only one can exist at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIController : MonoBehaviour
{
    /// <summary>
    /// These are static, so they keep their values across scene loads. Each starts at 1.
    /// </summary>
    public static int SelectedMissionMode = 1;
    public static int SelectedLevel = 1;
    /// <summary>
    /// SetTotalStarsInEachLevel compares this against the stored best for the current level.
    /// </summary>
    public static int LevelStar = 1;  
    SoundController soundController;
    
    public Text totalCash;
    public Text totalScore;

    public TweenPosition[] missionModeAnim;
    LevelSelection levelSelection;

    public GameObject Canvas_;

    public GameObject storeUI;
    public GameObject freeCash;
    public GameObject moreGames;
    public GameObject maincanvas;

    /// <summary>
    /// Holds the popup created by PopUpShow. While it exists no second popup opens, and once it is
    /// destroyed Unity's null check is true again.
    /// </summary>
    GameObject PopUpObj;


    void Awake()
    {
        // This runs in Awake so the canvas is set before any Start code uses AdsManager.
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetCanvas(maincanvas);
        }
    }
    void Start()
    {     

        UpdateTotalCashUI();
        if (AdsManager.Instance) {
            AdsManager.Instance.ShowBanner();
            // A one-shot flag, cleared before the remove-ads popup is shown so it appears once per
            // setting of the flag.
            if (BaseUI.show == true)
            {
                BaseUI.show = false;
                AdsManager.Instance.ShowRemoveAdsPopUp();
            }
            AdsManager.Instance.SetEvent("MainMenu");
        }

        levelSelection = FindObjectOfType<LevelSelection>();
        soundController = FindObjectOfType<SoundController>();
        if (soundController != null)
        {
            soundController.MenuMusicPlay();
        }

        TotalScoreUIUpdate();

        // Resets this flag to 0 every time the menu scene starts.
        PlayerPrefs.SetInt("isPlayerDieOnce", 0);
    }



    void OnApplicationQuit()
    {
        // ToBinary packs the time into a long, stored as a string because PlayerPrefs has no long
        // type.
        PlayerPrefs.SetString("NowDate", System.DateTime.Now.ToBinary().ToString());
    }

    public void RemoveAds()
    {
        if (AdsManager.Instance) {
            // Subscribes before buying so the result reaches the handler. The handler unsubscribes
            // itself.
            AdsManager.Instance.OnItemPurchased += Instance_OnPurchaseSucceedCallBack;

            AdsManager.Instance.PurchaseProduct("remove_ads");
        }
    }

    void Instance_OnPurchaseSucceedCallBack(bool result, string sku)
    {
        // Only a successful result for "remove_ads" saves the flag and logs the event. Any
        // callback removes the handler.
        if (result == true && sku == "remove_ads") {
            PlayerPrefs.SetString("RemoveAds", "true");
            AdsManager.Instance.SetEvent("RemoveAdsPurchassed");
        }
        AdsManager.Instance.OnItemPurchased -= Instance_OnPurchaseSucceedCallBack;
    }

    public void TotalScoreUIUpdate()
    {
        totalScore.text = Constants_.GetTotalScore().ToString();
    }


    public void PressedMissionMode(int val)
    {

        SelectedMissionMode = val;
        PlayTweenAnim(1);
        // The mode is set before the refresh so the level grid reads the new mode's keys.
        levelSelection.CheckToUpdateLevelsUnlock();
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        if (AdsManager.Instance) {
            // The event name ends with the mode number, for example
            // "MissionButtonPressedMissionNo2".
            AdsManager.Instance.SetEvent("MissionButtonPressedMissionNo"+val);
        }
        print("SelectedMissionMode " + SelectedMissionMode);
    }

    
    public void ExitBtnClicked()
    {
        soundController.ButtonSoundPlay();
        if (AdsManager.Instance) {
            AdsManager.Instance.OnExitScreen();
            AdsManager.Instance.SetEvent("ExitScreen");
        }
    }

    public void SettingBtnClicked() {
        soundController.ButtonSoundPlay();
        if (AdsManager.Instance) {
            AdsManager.Instance.OnSettingsScreen();
            AdsManager.Instance.SetEvent("SettingScreen");
        }
    }

 


    public void DailyBonusBtnClicked()
    {
        soundController.ButtonSoundPlay();       
    }


    public void MoreGameBtnClicked()
    {
        soundController.ButtonSoundPlay();
        moreGames.SetActive(true);

        if (AdsManager.Instance) {
            AdsManager.Instance.OnMoreGames();
            AdsManager.Instance.SetEvent("MoreGames");
        }
    }

    public void MoreGamesYes()
    {
        soundController.ButtonSoundPlay();
        moreGames.SetActive(false);
        // Opens an external store page and closes the prompt first.
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    public void MoreGamesNo()
    {
        soundController.ButtonSoundPlay();
        moreGames.SetActive(false);           
    }


    public void RateUsBtnClicked()
    {
        soundController.ButtonSoundPlay();
       // Builds the store listing address from this app's identifier.
       Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public void FreeCashBtnClicked()
    {
        soundController.ButtonSoundPlay();

        if (PopUpObj == null)
        {
            PopUpShow(freeCash);
        }
    }

    public void StoreBtnClicked()
    {
        soundController.ButtonSoundPlay();

        if (PopUpObj == null)
        {
            PopUpShow(storeUI);
        }
    }


    void PopUpShow(GameObject popUp)
    {
        // Instantiates a copy of the prefab. worldPositionStays is false, so the copy keeps its
        // local layout under this object.
        PopUpObj = Instantiate(popUp);
        PopUpObj.transform.SetParent(gameObject.transform, false);
    }

   
    public void PlayTweenAnim(int animMode)
    {
        // 1 slides the mission mode buttons forward; any other value plays them back.
        for (int i = 0; i < missionModeAnim.Length; i++)
        {
            // Each tween is enabled before it is played in either direction.
            missionModeAnim[i].enabled = true;
            if (animMode == 1)
            {
                missionModeAnim[i].PlayForward();
            }
            else
            {
                missionModeAnim[i].PlayReverse();
            }
        }
    }


    public void UpdateTotalCashUI()
    {        
        // Reads the live value from Constants_. VehicleSelection also calls this when it closes,
        // so spent cash shows on the menu.
        totalCash.text = Constants_.GetTotalCash().ToString();
    }



}
