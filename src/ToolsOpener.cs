/*
 * Counts axe and door-key hits on a door trigger, plays the matching tool sound, and opens the
 * parent Door after enough hits. When a tool leaves the trigger, it stops tool sounds and passes
 * the parent object's name to the current level's UpdateTarget.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToolsOpener : MonoBehaviour
{

    SoundController soundController;
    UIManager uiManager;
    LevelManager levelManager;
    public Door doorOpener;
    /// <summary>
    /// Shared by both tools and never reset, so axe and key hits add up.
    /// </summary>
    int Counter=0;
    // Use this for initialization
    void Start()
    {
        // The Door is read from the parent, replacing any value set in the Inspector.
        doorOpener = gameObject.transform.parent.gameObject.GetComponent<Door>();
        soundController = FindObjectOfType<SoundController>();
        uiManager = FindObjectOfType<UIManager>();
        levelManager = FindObjectOfType<LevelManager>();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Axe"))
        {
            Counter++;
            OpenTheDoor();
            if (soundController != null)
            {
                soundController.AxeSoundPlay();
            }
            print("Particles Collision:: " + Counter);          
        }

        if (other.tag.Equals("DoorKey"))
        {
            Counter++;          
            OpenTheDoor();
            if (soundController != null)
            {
               soundController.DoorKeySoundPlay();
            }
            print("Particles Collision:: " + Counter);
        }


    }
  


    void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("Axe") || other.tag.Equals("DoorKey"))
        {
            if (uiManager != null && levelManager != null)
            {
                if (uiManager.soundController != null)
                {
                    uiManager.soundController.StopToolsSound();
                }
                // Runs on every tool exit, whether or not the door has opened.
                levelManager.currlevel.UpdateTarget(gameObject.transform.parent.gameObject.name);
              
            }
        }
    }

    void OpenTheDoor()
    {

        // The door opens on the sixth hit (Counter 6), and OpenDoor is called again on every hit
        // after that.
        if (Counter > 5 && doorOpener != null)
        {
            doorOpener.OpenDoor();
        }

    }
}
