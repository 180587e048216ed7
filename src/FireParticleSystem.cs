/*
 * Puts out a fire by counting hits from water particles. As hits pass 50 and 150 the start size
 * shrinks in steps. Past 300 hits the fire is destroyed, the task check runs, the level target is
 * updated, smoke is spawned, and any listed civilians are set moving. When isFreeAudience is set,
 * those civilians are held still from Start by disabling their CivilianMove.
 */
using UnityEngine;

public class FireParticleSystem : MonoBehaviour
{
    ParticleSystem particleSystem;
    int Counter;
    LevelManager levelManager;
    public GameObject smokeParticles;
    public GameObject ParentPanel;
    [Header("if audience is not showing Free then AudienceList =empty")]
    public GameObject[] AudienceList;
    public bool isFreeAudience;
    // Start is called before the first frame update
    void Start()
    {
        particleSystem = gameObject.GetComponent<ParticleSystem>();
        levelManager = FindObjectOfType<LevelManager>();
        if(isFreeAudience)
        {
            FreeAudience(false);
        }
        
    }

    void OnParticleCollision(GameObject other)
    {
        if (other.tag.Equals("WaterParticle"))
        {
            Counter++;
            ReduceParticle();
            print("Particles Collision:: " + Counter);
        }
    }

    void ReduceParticle()
    {
        // The checks run in rising order and later ones overwrite earlier ones: at hit 151 the
        // size is set to 0.5, then to 0.2.
        if(Counter > 50)
        {
            particleSystem.startSize = 0.5f;
        }
        if (Counter > 150)
        {
            particleSystem.startSize = 0.2f;
        }
        if (Counter > 300)
        {
            particleSystem.startSize = 0;
            // Destroy takes effect at the end of the frame, so the name and position used below
            // are still valid.
            Destroy(gameObject);
            if(FindObjectOfType<UIManager>() != null)
            {
                FindObjectOfType<UIManager>().CheckTaskCompleted();
            }
           
            levelManager.currlevel.UpdateTarget(gameObject.name);

            GameObject particle = Instantiate(smokeParticles);
            particle.transform.position = gameObject.transform.position;
            // The smoke is parented to ParentPanel rather than to the fire, so it stays after the
            // fire object is gone.
            particle.transform.SetParent(ParentPanel.transform);

            if(isFreeAudience)
            {
                FreeAudience(true);
            }
        }
    }

    void FreeAudience(bool val)
    {
        if (AudienceList.Length <= 0)
            return;

        for (int i = 0; i < AudienceList.Length; i++)
        {
            // Every listed object must carry a CivilianMove, or this line fails.
            AudienceList[i].GetComponent<CivilianMove>().enabled  = val;
        }


    }

}
