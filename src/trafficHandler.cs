using UnityEngine;
using SWS;

public class trafficHandler : MonoBehaviour {



    public GameObject[] trucks;

    Transform target;
    splineMove sm;
    float distance;

    bool isPaused;
    void Start()
    {
        int tempTruckValue = PlayerPrefs.GetInt("SelectedTruck", 1);

        // The target is the selected truck. SelectedTruck is 1-based.
        target = trucks[tempTruckValue-1].transform;
        sm = this.gameObject.GetComponent<splineMove>();

    }

    void Update()
    {

        distance = Vector3.Distance(target.position,this.gameObject.transform.position);
        // Within 20 units of the truck, the spline mover pauses. isPaused makes Resume run only once
        // after the truck moves away, not on every frame.
        if (distance < 20)
        {
            sm.Pause(0);
            isPaused = true;
        }
        else if(isPaused)
        {
            isPaused = false;
            sm.Resume();
        }
    }
}
