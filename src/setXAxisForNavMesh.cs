/*
 * For each physics step a Traffic-tagged object stays in this trigger, forces its X rotation to
 * x_Axis_Val while keeping its Y and Z.
 */
using UnityEngine;

public class setXAxisForNavMesh : MonoBehaviour {

    public float x_Axis_Val = 345f;

    void OnTriggerStay(Collider other)
    {


        if (other.gameObject.tag.Equals("Traffic"))
        {
            Debug.Log("settle x direction ");
            other.gameObject.transform.eulerAngles = new Vector3(x_Axis_Val, other.gameObject.transform.eulerAngles.y, other.gameObject.transform.eulerAngles.z);
        }
    }
}
