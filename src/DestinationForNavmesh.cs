using UnityEngine;
using UnityEngine.AI;
public class DestinationForNavmesh : MonoBehaviour
{
   public GameObject destinationPoint;
    // Start is called before the first frame update
    void Start()
    {
        // The destination is set once at start, so moving destinationPoint later does not redirect
        // the agent.
        gameObject.GetComponent<NavMeshAgent>().SetDestination(destinationPoint.transform.position);
    }
}
