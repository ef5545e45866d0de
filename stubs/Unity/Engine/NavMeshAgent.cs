// Stand-in for Unity's NavMeshAgent: not the real engine. It walks in a straight line to its destination.
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public float radius = 0.5f;
        Vector3 destination;
        bool going;

        public void SetDestination(Vector3 target) { destination = target; going = true; }
        public void Stop() { going = false; }

        void Update()
        {
            Vector3 to = new Vector3(destination.x, transform.position.y, destination.z);
            if (going && Vector3.Distance(transform.position, to) > stoppingDistance)
                transform.position = Vector3.MoveTowards(transform.position, to, speed * Time.deltaTime);
        }
    }
}
