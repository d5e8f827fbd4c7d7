// Stand-in for Unity's navigation (namespace UnityEngine.AI): there is no navigation mesh, so an
// agent only keeps the destination it is given.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public Vector3 destination;

        public void SetDestination(Vector3 target)
        {
            destination = target;
        }
    }
}
