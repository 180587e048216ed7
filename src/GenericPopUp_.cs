/*
 * Popup that takes its title, message and button label from InitPopUp and plays the click sound on
 * its buttons. Its back button asks UIManager to show the game-over state, removes the popup and
 * restores normal time.
 */
using UnityEngine;
using UnityEngine.UI;



public class GenericPopUp_ : MonoBehaviour
{
    public Text title;
    public Text msg;
    public Text btnText;
    public GameObject backBtn;
    UIManager uiManager;
    VehicleSelection vehicleSelection;
    SoundController soundController;
    // Use this for initialization
    void Start()
    {
        uiManager = FindObjectOfType<UIManager>();
        vehicleSelection = FindObjectOfType<VehicleSelection>();
        soundController = FindObjectOfType<SoundController>();
    }

    public void InitPopUp(string setTitle, string setMsg, string setBtnText)
    {
        title.text = setTitle;
        msg.text = setMsg;
        btnText.text = setBtnText;
    }
    public void ButtonCLicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }


    public void BackButtonCLicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // Looked up again here instead of relying on the reference cached in Start.
        uiManager = FindObjectOfType<UIManager>();
        if (uiManager != null)
        {
            // The method is invoked by name and runs after this call returns, so GameOver's time
            // freeze comes after the time reset below.
            uiManager.DelayPopUpShow("GameOver", 0.0f);
			print ("game over ");
        }
        Destroy(gameObject);
        Time.timeScale = 1f;
    }
}
