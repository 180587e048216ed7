/*
 * Drives the firefighter: each frame it maps the joystick's vertical axis to the animator's Speed
 * and moves the extinguisher between its run and idle anchors. Trigger contacts collect tools,
 * stars and the finish point, and apply fire damage through UIManager.PlayerHealth. A collected
 * tool shows one model from modelObjectsList and the matching inventory slot through UIManager.
 * Each pickup, and the finish, passes the object's name to the current Level's UpdateTarget so its
 * arrow moves on to the next target.
 */
using UnityEngine;
using UnityEngine.UI;

  
public class FireFighterCharacter : MonoBehaviour
{
    public ETCJoystick myJoystick;
    public Animator fireFighterAnimator;
    public GameObject[] ListToHidePlaySceneAnim;
    UIManager ui_manager;
    LevelManager levelManager;
   
     /// <summary>
     /// Tool models used by the switch methods: index 0 for the axe, 1 for the extinguisher, 3 for
     /// the door key; all are hidden at start.
     /// </summary>
     public GameObject[] modelObjectsList;

     public GameObject smokeParticles;
     public GameObject starParticlesEffect;

     [HideInInspector]
     public SoundController soundController;
    
    public GameObject fire_extingusher;
    public GameObject fireIdlePos;
    public GameObject fireRunPos;

    /// <summary>
    /// Counts OnTriggerStay calls while touching fire; on the 51st call health is taken again and
    /// the count restarts.
    /// </summary>
    private int playerBurnCounter;
    /// <summary>
    /// True when entering fire may cost health; entering clears it, while a long stay or leaving
    /// the fire sets it again.
    /// </summary>
    private bool isPlayerBurn = true;

    void Start()
    {
        ui_manager = FindObjectOfType<UIManager>();
        levelManager = FindObjectOfType<LevelManager>();
        FireManTypeModelsDisable();
        soundController = FindObjectOfType<SoundController>();


    }

    void FireManTypeModelsDisable()
    {
        for(int i=0;i<modelObjectsList.Length; i++)
        {
            modelObjectsList[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Moving forward and moving back both use the run anchor; only a centred stick returns the
        // extinguisher to the idle anchor.
        if (myJoystick.axisY.axisValue > 0)
        {
            fireFighterAnimator.SetFloat("Speed", 1f);
            fire_extingusher.transform.position = fireRunPos.transform.position;
            fire_extingusher.transform.localEulerAngles = fireRunPos.transform.localEulerAngles;


        }
        else if (myJoystick.axisY.axisValue < 0)
        {
            fireFighterAnimator.SetFloat("Speed", -1f);
            
            fire_extingusher.transform.position = fireRunPos.transform.position;
            fire_extingusher.transform.localEulerAngles = fireRunPos.transform.localEulerAngles;
        }
        else
        {
            fireFighterAnimator.SetFloat("Speed", 0f);
            fire_extingusher.transform.position = fireIdlePos.transform.position;
            fire_extingusher.transform.localEulerAngles = fireIdlePos.transform.localEulerAngles;
        }

    }

    private void OnTriggerEnter(Collider coll)
    {

        if (coll.gameObject.tag.Equals("FinalDestination"))
        {

           // The popup appears after half a second. Destroy takes effect at the end of the frame,
           // so the object's name is still readable for UpdateTarget below.
           ui_manager.DelayPopUpShow("LevelComplete", 0.5f);
            Destroy(coll.gameObject);
            levelManager.currlevel.UpdateTarget(coll.gameObject.name);
        }

        // Tools are recognised by exact object name, not by tag; each one is hidden, equipped and
        // removed from the level's arrow targets.
        if(coll.gameObject.name == "ToolType_Axe")
        {
            coll.gameObject.SetActive(false);
            SwitchTo_AxeControl();
            levelManager.currlevel.UpdateTarget(coll.gameObject.name);
            if (soundController != null)
            {
                soundController.Axe_CollectSoundPlay();
            }
        }
        else if(coll.gameObject.name == "ToolType_Fire_Extinguisher")
        {
            coll.gameObject.SetActive(false);
            SwitchTo_FireExtingusherControl();
            levelManager.currlevel.UpdateTarget(coll.gameObject.name);
            if (soundController != null)
            {
                soundController.Fire_CollectSoundPlay();
            }

        }
        else if(coll.gameObject.name == "ToolType_DoorKey")
        {
            coll.gameObject.SetActive(false);
            SwitchTo_DoorKeyControl();
            levelManager.currlevel.UpdateTarget(coll.gameObject.name);
            if (soundController != null)
            {
                soundController.DoorKey_CollectSoundPlay();
            }
        }
        if (coll.gameObject.tag.Equals("Star"))
        {
            // The effect spawns where the star was, and the star's parent is destroyed, so each
            // star must sit under a parent object.
            GameObject particle = Instantiate(starParticlesEffect);
            particle.transform.position = coll.gameObject.transform.position;
            particle.transform.localScale = Vector3.one;
            Destroy(coll.gameObject.transform.parent.gameObject);
            print("star collide");

            if(soundController != null)
            {
                soundController.StarsSoundPlay();
            }

            // LevelStar and isStarCollect are static; LevelCompleteUI reads them for the star
            // count and the star bonus.
            UIController.LevelStar++;
            UIManager.isStarCollect = true;
            
        }
        if(coll.gameObject.tag.Equals("Fire"))
        {
            print("Player Collide With fire ");
            // Entering fire costs health only while the flag is set, so touching a second fire
            // before leaving the first costs nothing extra.
            if(isPlayerBurn)
            {
                ui_manager.PlayerHealth();
                isPlayerBurn = false;
            }

        }
    }

    void OnTriggerStay(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Fire"))
        {

            // Stay calls come once per physics step for each overlapping fire collider. At the
            // default 0.02 s step with one fire, 51 calls is about one second between hits.
            playerBurnCounter++;
            if (playerBurnCounter > 50)
            {
                isPlayerBurn = true;
                playerBurnCounter = 0;
                ui_manager.PlayerHealth();
            }

        }
    }
    private void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Fire"))
        {
            // Leaving any fire re-arms the flag and resets the count, even if another fire is
            // still being touched.
            isPlayerBurn = true;
            playerBurnCounter = 0;

        }
    }



    /// <summary>
    /// Hides every tool model and shows the axe, selects control set 1, makes inventory slot 0
    /// clickable, and leaves only slot 0's first child visible.
    /// </summary>
    public void SwitchTo_AxeControl()
    {
        for(int i=0;i < modelObjectsList.Length; i++)
        {
            modelObjectsList[i].SetActive(false);
        }
        modelObjectsList[0].SetActive(true);
        ui_manager.EnablePlayerControlsButtons(1);
        ui_manager.InventoryObjects[0].GetComponent<Button>().interactable = true;
        ui_manager.InventoryObjects[0].transform.GetChild(0).gameObject.SetActive(true);
        ui_manager.InventoryObjects[1].transform.GetChild(0).gameObject.SetActive(false);
        ui_manager.InventoryObjects[2].transform.GetChild(0).gameObject.SetActive(false);
        UIManager.isAxeCollected = true;
    }

    public void SwitchTo_FireExtingusherControl()
    {
        for (int i = 0; i < modelObjectsList.Length; i++)
        {
            modelObjectsList[i].SetActive(false);
        }
        // The extinguisher uses model index 1 but control set 0, so model, control and slot
        // indices do not line up between tools.
        modelObjectsList[1].SetActive(true);
        ui_manager.EnablePlayerControlsButtons(0);
        ui_manager.InventoryObjects[1].GetComponent<Button>().interactable = true;
        ui_manager.InventoryObjects[1].transform.GetChild(0).gameObject.SetActive(true);
        ui_manager.InventoryObjects[2].transform.GetChild(0).gameObject.SetActive(false);
        ui_manager.InventoryObjects[0].transform.GetChild(0).gameObject.SetActive(false);
        UIManager.isFireExtingusherCollected = true;

    }

    public void SwitchTo_DoorKeyControl()
    {
        for (int i = 0; i < modelObjectsList.Length; i++)
        {
            modelObjectsList[i].SetActive(false);
        }
        // The door key uses model index 3, so modelObjectsList needs at least four entries; index
        // 2 is never shown by these methods.
        modelObjectsList[3].SetActive(true);
        ui_manager.EnablePlayerControlsButtons(2);
        ui_manager.InventoryObjects[2].GetComponent<Button>().interactable = true;
        ui_manager.InventoryObjects[2].transform.GetChild(0).gameObject.SetActive(true);
        ui_manager.InventoryObjects[1].transform.GetChild(0).gameObject.SetActive(false);
        ui_manager.InventoryObjects[0].transform.GetChild(0).gameObject.SetActive(false);
        UIManager.isDoorKeyCollected = true;
    }

    /// <summary>
    /// Starts the fade to opaque, then FadeOut runs two seconds later. SF_Instance is only set once
    /// ScreenFaderSB's Start has run.
    /// </summary>
    void FadeIn()
    {
        ScreenFaderSB.SF_Instance.IsFadeIn = true;
        Invoke("FadeOut", 2f);
    }
    void FadeOut()
    {
        ScreenFaderSB.SF_Instance.IsFadeOut= true;
        // The LevelComplete popup is requested at once, while the fade back out is still running.
        ui_manager.DelayPopUpShow("LevelComplete",0f);
    }
    void HideObjects()
    {

        for(int i=0;i< ListToHidePlaySceneAnim.Length; i++)
        {
             ListToHidePlaySceneAnim[i].SetActive(false);
        }

    }
}
