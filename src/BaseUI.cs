/* this is Base UI for all UI popup you can add some common functions to use out of this base on your requirement */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shared button handlers for popups; soundController and uiManager are looked up in Start, so
/// these handlers expect Start to have run.
/// </summary>
public class BaseUI : MonoBehaviour
{
    /// <summary>
    /// Set on even SelectedLevel values by Home and Next, and kept across scene loads because it is
    /// static.
    /// </summary>
    public static bool show = false;//Common static var to check show ads or not
    SoundController soundController;
    UIManager uiManager;
    
    void Start()
    {
        soundController = FindObjectOfType<SoundController>();
        uiManager = FindObjectOfType<UIManager>();

    }

    public void Replay()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnReplayButton();
            AdsManager.Instance.SetEvent("ReplayButton");
        }
        
        Time.timeScale = 1;//unpaused Time scale because we paused on  start awaken and puase methods this will prevent re-calling same this during re-load scene
        // The scene reloads after timeScale is reset; the audio lines below still run in this
        // frame before the load completes.
        Application.LoadLevel(Application.loadedLevel);
        AudioListener.volume = 1; // enable the volume back ;
        AudioListener.pause = false;

    }

    public void Home()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        // Only even level numbers raise the ad flag, so level 2 sets it and level 3 leaves it
        // unchanged.
        if (UIController.SelectedLevel % 2 == 0)
        {
            show = true;
        }
        if (AdsManager.Instance)
        {



            AdsManager.Instance.OnHomeButton();
            AdsManager.Instance.SetEvent("HomeButton");

        }
        Time.timeScale = 1;//unpaused Time scale because we paused on  start awaken and puase methods this will prevent re-calling same this during re-load scene
       Application.LoadLevel("MainMenu");
        AudioListener.volume = 1; // enable the volume back ;
        AudioListener.pause = false;
    }

    public void Next()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        if (UIController.SelectedLevel % 2 == 0)
        {
            show = true;
        }
        if (AdsManager.Instance)
        {


            AdsManager.Instance.OnNextButton();
            AdsManager.Instance.SetEvent("NextButtton");

        }

        Time.timeScale = 1;//unpaused Time scale because we paused on  start awaken and puase methods this will prevent re-calling same this during re-load scene
        // Next loads the main menu, not the next level scene, like Home.
        Application.LoadLevel("MainMenu");
        AudioListener.volume = 1; // enable the volume back ;
        AudioListener.pause = false;

    }

    public void Resume()
    {

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        // uiManager is not null checked here, so Resume expects a UIManager in the scene.
        uiManager.MainCamStatus(true);
        Time.timeScale = 1;//unpaused Time scale because we paused on  start awaken and puase methods this will prevent re-calling same this during re-load scene
        gameObject.SetActive(false);
        AudioListener.volume = 1; // enable the volume back ;
        AudioListener.pause = false;
    }


    public void StoreBtnClicked()
    {
        // Looked up again here so the store opens even if this is called before Start.
        uiManager = FindObjectOfType<UIManager>();
        uiManager.storeUI.SetActive(true);

    }

   



}
