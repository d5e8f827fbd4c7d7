using UnityEngine;

public class RotateAroundScript : MonoBehaviour {
    public Transform target;
    public float speed =10;
	// Update is called once per frame
	void Update () {
        // Orbits target around world up at speed degrees per second.
        transform.RotateAround(target.position, Vector3.up, speed * Time.deltaTime);
    }
}
