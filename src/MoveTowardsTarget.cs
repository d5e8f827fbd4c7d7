/*
 * Moves the object forward along its own Z axis at speed units per second and turns it to face
 * target every frame; when standing is set, OnEnable first picks target from allTargets by the
 * saved 1-based truck number.
 */
using UnityEngine;

public class MoveTowardsTarget : MonoBehaviour
{

    public Transform[] allTargets;
    public Transform target;
    public float speed = 1;

    public bool standing;



    void OnEnable()
    {
        if (standing)
        {
            int tempTruckValue = PlayerPrefs.GetInt("SelectedTruck", 1);
            target = allTargets[tempTruckValue-1];
        }
    }


	// Update is called once per frame
	void Update () {

        transform.Translate(Vector3.forward * Time.deltaTime * speed);

        Vector3.MoveTowards(gameObject.transform.position, target.position, 100 );

        transform.LookAt(target);
    }


}
