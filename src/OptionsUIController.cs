/*
 * Runs the options panel: music and sound toggles and a choice between tilt and button vehicle
 * controls. All values go through Constants_, and the sprites are kept in step with them. Start
 * seeds any missing "music" or "sound" key with 0 and shows it as on. Turning a toggle off stores
 * 1 and turning it on stores 0. The music toggle also stops the music or restarts the menu music.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsUIController : MonoBehaviour
{

    public Sprite btnOn_Img;
    public Sprite btnOff_Img;

    public Image music_Img;
    public Image sound_Img;

    SoundController soundController;




    public Sprite checkboxOn;
    public Sprite checkboxOff;

    public Image tilt_Img;
    public Image button_Img;

    void Start()
    {
        // setBtns does not use soundController, so it can run before the lookup.
        setBtns();

        soundController = FindObjectOfType<SoundController>();

        VehicleControlsUpdateUI();
    }

    void setBtns()
    {
        // A missing key is seeded with 0 and drawn as on, which matches MusicClicked storing 0
        // when music is switched on.
        if (!PlayerPrefs.HasKey("music"))
        {
            PlayerPrefs.SetInt("music", 0);
            music_Img.sprite = btnOn_Img;
        }
        else
        {
            if (Constants_.isMusicOn() == false)
            {
                music_Img.sprite = btnOff_Img;
            }
            else
            {
                music_Img.sprite = btnOn_Img;
            }
        }


        // Sound follows the same seeding rule as music.
        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 0);
            sound_Img.sprite = btnOn_Img;
        }
        else
        {
            if (Constants_.isSoundOn() == false)
            {
                sound_Img.sprite = btnOff_Img;
            }
            else
            {
                sound_Img.sprite = btnOn_Img;
            }
        }

    }

    public void MusicClicked()
    {

        // Turning music off stores 1 and stops playback, and turning it on stores 0 and restarts
        // the menu music.
        if (Constants_.isMusicOn() == true)
        {
            music_Img.sprite = btnOff_Img;
            Constants_.setMusic(1);
            soundController.StopMusicCheck();
        }
        else
        {
            music_Img.sprite = btnOn_Img;
            Constants_.setMusic(0);
            soundController.MenuMusicPlay();
        }
        soundController.ButtonSoundPlay();
    }

    public void SoundClicked()
    {
        // Only the stored flag and the sprite change here. Unlike music, no playback is stopped or
        // started.
        if (Constants_.isSoundOn() == true)
        {
            sound_Img.sprite = btnOff_Img;
            Constants_.setSound(1);
        }
        else
        {
            sound_Img.sprite = btnOn_Img;
            Constants_.setSound(0);
        }
        soundController.ButtonSoundPlay();
    }

    public void BackPressed()
    {
        soundController.ButtonSoundPlay();
        // Asks Unity to free assets that are no longer referenced after the panel closes.
        Resources.UnloadUnusedAssets();
    }

    void VehicleControlsUpdateUI()
    {
        // Any stored value other than "tilt" is drawn as the button scheme.
        if(Constants_.GetVehicleControl() == "tilt")
        {
            tilt_Img.sprite = checkboxOn;
            button_Img.sprite = checkboxOff;
        }
        else
        {
            tilt_Img.sprite = checkboxOff;
            button_Img.sprite = checkboxOn;
        }
    }

    /// <summary>
    /// val comes from the UI. Any value other than "tilt" is saved as "buttons".
    /// </summary>
    public void CheckBoxClicked(string val)
    {
        if(val == "tilt")
        {
            tilt_Img.sprite = checkboxOn;
            button_Img.sprite = checkboxOff;
            Constants_.SetVehicleControl("tilt");
        }
        else
        {
            tilt_Img.sprite = checkboxOff;
            button_Img.sprite = checkboxOn;
            Constants_.SetVehicleControl("buttons");
            
        }
        soundController.ButtonSoundPlay();
    }
}
