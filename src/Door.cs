using UnityEngine;

/// <summary>
/// Swings a door open for players and civilians entering its trigger and closes it when the last
/// of them leaves.
/// </summary>
public class Door : MonoBehaviour
{
    public TweenRotation tweenRotation;
    int occupants;

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("Civilian"))
        {
            occupants++;
            tweenRotation.enabled = true;
            tweenRotation.PlayForward();
            // Only the firefighter plays the door sound; civilians open the door silently.
            if(coll.GetComponent<FireFighterCharacter>() != null)
            {
                if(coll.GetComponent<FireFighterCharacter>().soundController != null)
                {
                    coll.GetComponent<FireFighterCharacter>().soundController.DoorOpenSoundPlay();
                }
            }
            
            print("Player Enter To the Door :: " + coll.gameObject.name);
        }
    }

    void OnTriggerExit(Collider coll)
    {

        if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("Civilian"))
        {
            // Closes only once nobody is left in the doorway.
            occupants--;
            if (occupants == 0)
            {
                tweenRotation.enabled = true;
                tweenRotation.PlayReverse();
            }

            print("Player Exit To the Door :: " + coll.gameObject.name);
        }
    }

    public void OpenDoor()
    {
        // The trigger collider starts disabled, so the door stays shut until this is called.
        GetComponent<BoxCollider>().enabled = true;
    }
}
