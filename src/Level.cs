using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds a level's spawn point and the ordered targets that the arrow points to, first entry first.
/// </summary>
public class Level : MonoBehaviour
{
    public Transform playerPos;
    public GameObject TaskList;

    public GameObject FinalDestinationPanel;

    [Header("arrow follow thorow sequence of List")]
    public List<GameObject> targetToFollow;
    public GameObject ArrowPointer;

    [HideInInspector]
    public int localTargetCounter;
    int indexOfTarget;

    bool CanLook;
    // Start is called before the first frame update
    void Start()
    {
        CanLook = true;
    }

    public void UpdateTarget(string nameOfLastTarget)
    {
        // Removing while counting up skips the entry after a removed one, so two neighbouring
        // targets with the same name are not both removed.
        for (int i = 0; i < targetToFollow.Count; i++)
        {
            if (targetToFollow[i].name == nameOfLastTarget)
            {
                targetToFollow.Remove(targetToFollow[i]);
                
            }
        }
        CanLook = true;
    }


    // Update is called once per frame
    void Update()
    {
        if(ArrowPointer != null && CanLook)
        {
            if (targetToFollow.Count != 0)
            {
                // The offset runs from the arrow to the target, so the arrow faces the target.
                Vector3 m_relativePos = targetToFollow[0].transform.position - ArrowPointer.transform.position;
                m_relativePos.y = 0;
                Quaternion m_lookRot = Quaternion.LookRotation(m_relativePos); //get Rotation

                // Slerp by deltaTime*10 eases about a sixth of the way each frame at 60 fps
                // instead of snapping.
                ArrowPointer.transform.rotation = Quaternion.Slerp(ArrowPointer.transform.rotation, m_lookRot, Time.deltaTime * 10f);
            }
            else
            {
                // With no targets left the arrow is hidden and Update stops checking.
                ArrowPointer.SetActive(false);
                CanLook = false;
            }
        }
        

    }

    
}
