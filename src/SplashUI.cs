/*
 * Splash screen that starts menu music when a SoundController exists. On the first tap it loads
 * the main menu, hides the listed objects and shows a loading label.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashUI : MonoBehaviour
{


    SoundController soundController;
    public GameObject[] hideObj;
    public Text Loading_txt;
    bool isSceneClicked;


    // Use this for initialization
    void Start()
    {
        if (FindObjectOfType<SoundController>()!=null)
        {
            soundController = FindObjectOfType<SoundController>();
            soundController.MenuMusicPlay();
        }
        isSceneClicked = false;

    }

    public void SceneChange()
    {
        // The flag ignores later taps, so the scene load and hiding run only once.
        if (!isSceneClicked)
        {
            SceneManager.LoadScene("MainMenu");
            HideObjects();
            Loading_txt.text = "Loading...";
            isSceneClicked = true;
        }
    }
    private void HideObjects()
    {
        for (int i = 0; i < hideObj.Length; i++)
        {
            hideObj[i].SetActive(false);
        }
    }

}
