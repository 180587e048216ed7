/*
 * Runs the in-level interface: game-over, level-complete and pause panels, tool buttons, the
 * health bar and the inventory menu. The tool buttons drive the firefighter's animator and tool
 * colliders. When an AdsManager instance exists, game events are reported through it. Start resets
 * the static tool flags, star flag and ring counter on each level load and restores the time
 * scale. GameOver and GamePause freeze time through Time.timeScale, which Invoke timers here and
 * in other scripts depend on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class UIManager : MonoBehaviour {

    public GameObject gameOver;
    public GameObject levelComplete;
    public GameObject pause;
    public GameObject taskTimerPanel;

    public Text gameTotalTask_txt;
    public Text eachTaskTimer_txt;
    [HideInInspector]
    public bool istasktimerStart = false;
    float localtasktimer;

    LevelManager levelManager;
    [HideInInspector]
    public SoundController soundController;

    public TweenPosition taskDesPanel;
    public Text msgTaskDoing;
    bool isGameOver;
    /// <summary>
    /// Static fields are shared by all instances and outlive scene loads, so Start resets them.
    /// </summary>
    public static bool  isStarCollect;
   
    public static bool isPlayerDieOnce=false;
    public static int  RingCrossingCounter;
    public GameObject crashPopUp;
    public GameObject mainCam;
    public GameObject storeUI;
    public GameObject [] playerControlsBtn;
    public GameObject FireFighterPlayer;
    public GameObject smokeParticles;
    public GameObject[] InventoryObjects;
    public GameObject InventoryBtn;
    [HideInInspector]
    public static bool isAxeCollected;
    [HideInInspector]
    public static bool isFireExtingusherCollected;
    [HideInInspector]
    public static bool isDoorKeyCollected;

    /// <summary>
    /// The axe button enables index 0 and the door lock button enables index 1; PressUpBtn disables
    /// all of them.
    /// </summary>
    public BoxCollider[] ToolsColliderList;
    public Image playerHealth;
    public GameObject canvas;
    private GameObject genPopUpObj;
    bool isInventoryOn;

    void OnEnable () {
        
     
    }

	/// <summary>
	/// Found in Awake so it is ready before any Start runs.
	/// </summary>
	void Awake(){
		levelManager=FindObjectOfType<LevelManager>();

		if (AdsManager.Instance)
		{
			AdsManager.Instance.SetCanvas(canvas);
		}
    }

    void Start ()
    {
        isAxeCollected = false;
        isFireExtingusherCollected = false;
        isDoorKeyCollected = false;
        soundController = FindObjectOfType<SoundController>();
        if (soundController != null)
        {
            soundController.IngameMusicPlay();
        }
        
        // GameOver stores 1, so a death stays counted through Replay; the main menu stores 0 to
        // clear it.
        if (PlayerPrefs.GetInt("isPlayerDieOnce") == 0)
        { isPlayerDieOnce = false; }
        isStarCollect = false;
        // The star count starts at 1 for each attempt.
        UIController.LevelStar = 1;
        RingCrossingCounter = 0;
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("GameStartMission" + UIController.SelectedMissionMode + "Level" + UIController.SelectedLevel);
        }
        // The time scale is global and survives scene loads, so a game-over or pause freeze from
        // the previous scene is undone here.
        Time.timeScale = 1f;
    }

    #region Player Control

    /// <summary>
    /// Hides every control set, then shows the one at val, which must be a valid index, along with
    /// the inventory button.
    /// </summary>
    public void EnablePlayerControlsButtons(int val)
    {
        for (int i = 0; i < playerControlsBtn.Length; i++)
        {
            playerControlsBtn[i].SetActive(false);
        }
        playerControlsBtn[val].SetActive(true);
        InventoryBtn.SetActive(true);
    }

    public void AxeBtnClicked()
    {

        // ActionType picks the tool animation (0 axe, 1 extinguisher, 2 door lock), and CanAct
        // stays true until PressUpBtn clears it.
        FireFighterPlayer.GetComponent<Animator>().SetFloat("ActionType", 0);
        FireFighterPlayer.GetComponent<Animator>().SetBool("CanAct", true);
        ToolsColliderList[0].enabled = true;

    }
    public void FireExtingusherBtnClicked()
    {
        FireFighterPlayer.GetComponent<Animator>().SetFloat("ActionType", 1);
        FireFighterPlayer.GetComponent<Animator>().SetBool("CanAct", true);
        // The extinguisher enables no tool collider; instead it shows the character's smoke
        // particles and starts the tool sound on the second audio source.
        FireFighterPlayer.GetComponent<FireFighterCharacter>().smokeParticles.SetActive(true);
        if (soundController != null)
        {
            soundController.Fire_ExtingusherSoundPlay();
        }
    }

    public void DoorLockOpenBtnClicked()
    {
        FireFighterPlayer.GetComponent<Animator>().SetFloat("ActionType", 2);
        FireFighterPlayer.GetComponent<Animator>().SetBool("CanAct", true);
        ToolsColliderList[1].enabled = true;
        
    }

    /// <summary>
    /// Release handler for every tool button: stops the action, hides smokeParticles, stops tool
    /// sounds and disables every tool collider.
    /// </summary>
    public void PressUpBtn()
    {
        FireFighterPlayer.GetComponent<Animator>().SetBool("CanAct", false);
        smokeParticles.SetActive(false);
        if (soundController != null)
        {
            soundController.StopToolsSound();
        }
        for(int i=0;i<ToolsColliderList.Length; i++)
        {
            ToolsColliderList[i].enabled = false;
        }
    }
    #endregion

    #region Checks And Popup
    public void CheckTaskCompleted()
    {
        // Shows the final destination panel only when exactly one child is left under TaskList;
        // any other count does nothing.
        int child = levelManager.currlevel.TaskList.transform.childCount;
        if(child == 1)
        {
            levelManager.currlevel.FinalDestinationPanel.SetActive(true);
        }
    }
    public void PopUpShow_TaskDesciptionPanel(int val, string des)
    {
        // A value of 1 plays the panel tween forward and any other value plays it backward; the
        // message is set in both cases.
        if (val == 1)
        {
            taskDesPanel.enabled = true;
            taskDesPanel.PlayForward();
            msgTaskDoing.text = des;
        }
        else
        {
            taskDesPanel.enabled = true;
            taskDesPanel.PlayReverse();
            msgTaskDoing.text = des;
        }

    }
    #endregion

    public void PlayerHealth()
    {
       float val= playerHealth.fillAmount;
        // Each call removes 0.3. Starting full, 1.0 drops to 0.7, then about 0.4, and the third
        // call leaves about 0.1, which ends the game. The burn sound plays on every call, fatal or
        // not.
        val = val - 0.3f;
        if (val <= 0.1f)
        {
            playerHealth.fillAmount = 0;
            GameOver();
        }
        else 
        {
            playerHealth.fillAmount = val;
        }

        if (soundController != null)
        {
            soundController.PlayerBurnSoundPlay();
        }

    }

    public void VideoPopUpDelay()
    {
        // Invoke uses scaled time, so the four seconds stop counting while time is frozen.
        Invoke("WatchVideoPopUpShow", 4.0f);
    }
    public void WatchVideoPopUpShow()
    {
        GameOver();
    }

    public void DelayPopUpShow(string val, float timeVal)
    {
        // val is the name of a method on this component, such as "GameOver".
        Invoke(val, timeVal);
		print ("GameOver");
    }

    void InstantiatePopUp(GameObject obj)
    {
        GameObject pref = Instantiate(obj);
        // Passing false keeps the prefab's local position and scale under this UI object.
        pref.transform.SetParent(gameObject.transform, false);
    }

    #region PopUps
    public void GameOver()
    {
		if (AdsManager.Instance) {
			AdsManager.Instance.OnGameFail ();

			AdsManager.Instance.SetEvent("GameFailMission" + UIController.SelectedMissionMode + "Level" + UIController.SelectedLevel);
		}
        gameOver.SetActive(true);
		print ("Game Over Calling ");
        // Freezing time also halts Invoke timers and any animation that uses scaled time.
        Time.timeScale = 0f;
        if (soundController != null)
        {
            soundController.GameOverSound();
        }
        // Kept through Replay so the no-death star is withheld; the main menu clears it.
        PlayerPrefs.SetInt("isPlayerDieOnce", 1);
        isPlayerDieOnce = true;
    }
    public void LevelComplete()
    {
        // The counter defaults to 1 when missing, so the first completion stores 2.
        PlayerPrefs.SetInt("RateUSSession", PlayerPrefs.GetInt("RateUSSession",1)+1);//incerase rate us session
        mainCam.SetActive(true);
        levelComplete.SetActive(true);
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnGameComplete();
            // Only odd-numbered levels show the rating popup and send the completion event.
            if (UIController.SelectedLevel % 2 == 1)
            {
                AdsManager.Instance.ShowRateUsPopUp();
                AdsManager.Instance.SetEvent("GameCompleteMission" + UIController.SelectedMissionMode + "Level" + UIController.SelectedLevel);

            }
        }
        if (soundController != null)
        {
            soundController.LevelCompleteSound();            
        }
    }
   
    public void GamePause()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnGamePause();
            AdsManager.Instance.SetEvent("GamePauseMission" + UIController.SelectedMissionMode + "Level" + UIController.SelectedLevel);
        
        }
		MainCamStatus (false);
        Time.timeScale = 0;
        pause.SetActive(true);
        // The global audio listener is muted and paused here; resuming must undo both, or all
        // audio stays silent.
        AudioListener.volume = 0.0F;
        AudioListener.pause = true;
    }

    public void MainCamStatus(bool val)
    {
        mainCam.SetActive(val);
    }
    #endregion


    #region InventoryControlling
    public void InventoryBtnClicked()

    {
        // Opening shows each object and plays its rotation tween forward; closing hides them and
        // resets the tweens. Every entry needs a TweenRotation.
        if (!isInventoryOn)
        {
            for (int i = 0; i < InventoryObjects.Length; i++)
            {
                InventoryObjects[i].SetActive(true);
                InventoryObjects[i].GetComponent<TweenRotation>().enabled = true;
                InventoryObjects[i].GetComponent<TweenRotation>().PlayForward();
            }
            isInventoryOn = true;

        }
        else 
        {
            for (int i = 0; i < InventoryObjects.Length; i++)
            {
                InventoryObjects[i].SetActive(false);
                InventoryObjects[i].GetComponent<TweenRotation>().ResetToBeginning();
                

            }
            isInventoryOn = false;


        }
        
    }

    public void Inventory_Axe_BtnClicked()
    {
        FireFighterPlayer.GetComponent<FireFighterCharacter>().SwitchTo_AxeControl();
        // The item buttons close the inventory by toggling it, so they assume it is open.
        InventoryBtnClicked();
        
       
    }
    public void Inventory_FireExtingusher_BtnClicked()
    {
        InventoryBtnClicked();
        FireFighterPlayer.GetComponent<FireFighterCharacter>().SwitchTo_FireExtingusherControl();
        
    }
    public void Inventory_DoorKey_BtnClicked()
    {
        InventoryBtnClicked();
        FireFighterPlayer.GetComponent<FireFighterCharacter>().SwitchTo_DoorKeyControl();
        
    }
    #endregion
}
