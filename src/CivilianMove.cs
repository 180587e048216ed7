using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
/// <summary>
/// Wanders around midPoint: picks a random reachable point, waits stayTime, then walks there; rand
/// picks which animator bool drives walking.
/// </summary>
public class CivilianMove : MonoBehaviour
{
    
    public Animator Anim;
    public string[] animString;
    public NavMeshAgent Agent;
    public Transform midPoint;
    private NavMeshPath path;
    private Vector3 currTarget;
   
    public float walkRadius = 15f;
    public float walkSpeed = 2f;
    public float stayTime = 2f;
    [Header("rand =0 means injuerd ,rand =1 means running")]
    public int rand;
    // Start is called before the first frame update
    void Start()
    {
        Agent = GetComponent<NavMeshAgent>();
       
        Anim = GetComponent<Animator>();   
    }

    // Update is called once per frame
    void Update()
    {
        // Acceleration doubles as a state flag: 60 means idle and already choosing a target, 5
        // means walking, so each branch runs its setup once.
        if (Agent.remainingDistance <= 1f)
        {
            StartIdle();
                
                
            // Guards against starting a new move coroutine every frame while standing at the
            // target.
            if(Agent.acceleration != 60)
            {
                Agent.acceleration = 60;

                Agent.speed = 0;
                Agent.Stop();
                // Passing a new enumerator to StopCoroutine does not stop the running one, so this
                // line has no effect on it.
                StopCoroutine(move());
                StartCoroutine(move());
            }

        }
        else
        {
            StartWalking();
            if (Agent.acceleration != 5)
            {
                Agent.acceleration = 5;
                Agent.speed = walkSpeed;
                Agent.Resume();
            }
        }
    }
    IEnumerator move()
    {
        path = new NavMeshPath();
        NavMeshHit hit;
        // Retries once per frame until a complete path is found to a point over a metre away, since
        // Update only starts another move once the civilian is walking; if the sample never hits
        // the mesh this loops for ever.
        do
        {
            Vector3 randomDirection = Random.insideUnitSphere * walkRadius;
            randomDirection += midPoint.position;
            NavMesh.SamplePosition(randomDirection, out hit, walkRadius, NavMesh.AllAreas);
         
            Agent.CalculatePath(hit.position, path);
            

            yield return null;
        }
        while (path.status != NavMeshPathStatus.PathComplete || Vector3.Distance(hit.position, transform.position) <= 1f);
        currTarget = hit.position;


       
        // SamplePosition reports infinity on a miss, which this checks before using the point.
        if (currTarget.x != Mathf.Infinity)
        {
            print("GOt it ............ " + path.status);
            yield return new WaitForSeconds(stayTime);

            Agent.SetDestination(currTarget);
            StopCoroutine(move());
        }
        else
        {
            StopCoroutine(move());
            StartCoroutine(move());
        }
    }
    public void StartIdle()
    {
        if(Anim.GetBool(animString[rand]))
        {
            Anim.SetBool(animString[rand], false);
        }
    }

    public void StartWalking()
    {
        if (!Anim.GetBool(animString[rand]))
        {
            Anim.SetBool(animString[rand], true);
        }
    }
}
