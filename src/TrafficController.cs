/*
 * Stops a traffic vehicle while the player or another traffic vehicle is in its trigger. It starts
 * the vehicle moving again two seconds after one leaves, using the hoMove component on the parent
 * object.
 */
using UnityEngine;

public class TrafficController : MonoBehaviour
{
    public hoMove ho_move;
    SoundController soundController;    

    // Use this for initialization
    void Start()
    {

        soundController = FindObjectOfType<SoundController>();
        ho_move = gameObject.transform.parent.GetComponent<hoMove>();
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("TrafficVehicle"))
        {
            print(" Traffic enter Collider with  Player");
            if (ho_move != null)
            {
                ho_move.Pause();
            }
          

        }
        print(" Traffic enter Collider with ....");
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("TrafficVehicle"))
        {
            print(" Traffic exit collision with Player");
            // Invoke runs on scaled time, so the vehicle stays paused while time is frozen.
            Invoke("Delay", 2.0f);
        }
    }
 
    void Delay()
    {
        if (ho_move != null)
        {
            ho_move.Resume();
        }
    }

}
