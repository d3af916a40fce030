using UnityEngine;
using UnityEngine.AI;

// Walks player B to a destination with its NavMeshAgent while active.
public class NPC_nav : MonoBehaviour
{
    public bool active;
    public bool together;   // B est venu dans la salle de A
    public GameObject destination;

    private bool walking;
    NavMeshAgent agent;
    Animator animator;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if (active)
        {
            walking = true;
            agent.isStopped = false;
            agent.SetDestination(destination.transform.position);
            animator.SetBool("isWalking", true);
        }
        else if (walking)
        {
            // Stops once where it is, so NPC_follow can drive the agent afterwards
            walking = false;
            agent.isStopped = true;
        }
    }

    public void changeSpeed(float speed)
    {
        agent.speed = speed;
    }

    public void changeDestination(GameObject destination)
    {
        this.destination = destination;
    }
}
