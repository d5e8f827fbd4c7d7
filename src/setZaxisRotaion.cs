/*
 * At Awake and every five seconds after, zeroes the object's Z rotation while keeping X and Y.
 */
using UnityEngine;

public class setZaxisRotaion : MonoBehaviour {


    void Awake()
    {

        InvokeRepeating("setRotaionZ",0, 5);
    }

	
	void setRotaionZ()
    {
        gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y, 0);
    }
}
