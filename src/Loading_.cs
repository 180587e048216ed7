/*
 * Shows a loading screen whose progress bar fills a little each frame. When the bar is full it
 * hides the bar and shows a continue button. Pressing continue plays a sound, logs an event and
 * loads the GamePlay scene after a 0.1 s delay. The heading shows UIController.SelectedLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;




public class Loading_ : MonoBehaviour
{
    public Image ProgressBarSlider;
    public GameObject ProgressBarPanel;
    bool isProgBarStart;

    public GameObject continueBtn;

    SoundController soundController;
    public Text levelNo;

    void OnEnable()
    {
        // Re-arms the fill each time the panel is enabled. The fill amount itself is not reset
        // here.
        isProgBarStart = true;
    }

    void Start()
    {
        soundController = FindObjectOfType<SoundController>();
        LevelNoHeadingUpdateUI();
    }

    void Update()
    {
        // Adds 0.01 per frame, so the bar fills in about 100 frames, and its speed depends on
        // frame rate.
        if (ProgressBarSlider.fillAmount <= 1 && isProgBarStart)
        {
            ProgressBarSlider.fillAmount += 0.01f;
            print("Scene Loading Update");
            if (ProgressBarSlider.fillAmount >= 1)
            {
                // Clearing the flag stops further filling and keeps the button swap from
                // repeating.
                isProgBarStart = false;
                continueBtn.SetActive(true);
                ProgressBarPanel.SetActive(false);
            }
        }
    }

    void LevelNoHeadingUpdateUI()
    {
        // SelectedLevel was set by LevelSelection.LevelsClick.
        levelNo.text = "level # " + UIController.SelectedLevel;
    }


    public void ContinueBtnClicked()
    {
        // The scene load waits 0.1 s inside the coroutine, while the sound and the event below run
        // in this frame.
        StartCoroutine(WaitForDelay(1));
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("GoingToGameplay");
        }
    }

    IEnumerator WaitForDelay(int val)
    {
        yield return new WaitForSeconds(0.1f);
        if (val != 1)
        {

        }
        else
        {
            // Loads by name, so a scene called "GamePlay" must be in the build.
            SceneManager.LoadScene("GamePlay");
            print("WaitForDelay Scene Loading Update");
        }
    }
}
