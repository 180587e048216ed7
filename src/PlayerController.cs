using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
   
    UIManager ui_manager;
    SoundController soundController;
    LevelManager levelManager;
    public GameObject starParticlesEffect;
    int followCounter;
    bool isParkingStart = false;
    GameObject target;
    public GameObject arrowPointer;
    public GameObject fireFighterModel;
    float timer = 0;

    bool isTriggerOnce = true;
    // Use this for initialization
    void Start()
    {

        followCounter = 0;


        ui_manager = FindObjectOfType<UIManager>();
        levelManager = FindObjectOfType<LevelManager>();
        soundController=FindObjectOfType<SoundController>();
        target= GameObject.FindGameObjectWithTag("TargetTask");
    }

    // Update is called once per frame
    void Update ()
    {
        if (target != null && target.activeInHierarchy)
        {            
            // Once the task target is hidden or gone, the arrow points to the next TargetTask or,
            // when none is left, to FinalDestination.
            arrowPointer.transform.LookAt(target.transform);            
        }else
        {
            // A hidden task sends no exit callback, so the next task is let through here.
            isTriggerOnce = true;
            target = GameObject.FindGameObjectWithTag("TargetTask");
            if (target == null)
            {
                target = GameObject.FindGameObjectWithTag("FinalDestination");
            }

        }


       
    }

 
    /// <summary>
    /// after collision froze player when player hit any rock or any 
    /// other hurdle
    /// </summary>
    /// <param name="coll"></param>
    void OnCollisionEnter(Collision coll)
    {
       
        if (coll.gameObject.tag.Equals("Hurdles"))
        {           
            ui_manager = FindObjectOfType<UIManager>();
            ui_manager.VideoPopUpDelay();
            // Making the body kinematic freezes the player in place until the delayed game over
            // appears.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }

    }

  
    void DelayResetCam()
    {
       
       
    }

    void OnTriggerStay(Collider coll)
    {
        if (coll.gameObject.tag.Equals("TargetTask"))
        {
            timer += Time.deltaTime;
            // The player must stay inside for more than 2 seconds. This hides the task's parent
            // object and fires once until the player exits or the next task is targeted.
            if (timer > 2.0f && isTriggerOnce)
            {
                isTriggerOnce = false;
                coll.gameObject.transform.parent.gameObject.SetActive(false);
                arrowPointer.SetActive(false);
                timer = 0;
            }
        }
       

    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag.Equals("TargetTask"))
        {
            // Leaving the area resets the timer, so the 2 seconds must be spent inside in one
            // continuous stay.
            timer = 0;
            isTriggerOnce = true;
        }

    }
}
