/*
 * Handles the quit prompt: yes plays the click sound and kills the current process at once, while
 * no plays the sound and frees unused assets.
 */
using UnityEngine;

public class QuitUIController : MonoBehaviour
{
    public AudioClip clickClip;

    SoundController soundController;

    void Start()
    {
        soundController = FindObjectOfType<SoundController>();
    }

    public void YesPressed()
    {
        soundController.ButtonSoundPlay();
       
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }

    public void NoPressed()
    {
        soundController.ButtonSoundPlay();
        Resources.UnloadUnusedAssets();
    }
}
