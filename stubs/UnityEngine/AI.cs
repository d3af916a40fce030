// Stand-in for UnityEngine.AI's NavMeshAgent. There is no nav mesh: while enabled and not stopped,
// each frame moves its object straight toward the destination at its speed, over the floor (its
// height stays).
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        bool hasPath;
        Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            return true;
        }

        internal void move()
        {
            if (isStopped || !hasPath) return;
            Vector3 goal = new Vector3(destination.x, transform.position.y, destination.z);
            Vector3 way = goal - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? goal : transform.position + way.normalized * step;
        }
    }
}
