using UnityEngine;
using UnityEngine.AI;

// Makes player B follow a player with its NavMeshAgent while active.
public class NPC_follow : MonoBehaviour
{
    public bool active;
    public GameObject player;   // Le joueur à suivre (A)

    private bool following;
    NavMeshAgent agent;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        if (active)
        {
            following = true;
            agent.isStopped = false;
            agent.SetDestination(player.transform.position);
        }
        else if (following)
        {
            // Stops once where it is
            following = false;
            agent.isStopped = true;
        }
    }
}
