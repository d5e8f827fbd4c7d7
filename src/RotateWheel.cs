using UnityEngine;

public class RotateWheel : MonoBehaviour
{

    public float speed = 500;
    // Update is called once per frame
    void Update()
    {
        // The angle is -speed times frame time. For example, 500 at 60 fps gives about -8.3
        // degrees.
        gameObject.transform.localEulerAngles = new Vector3(-1 * speed * Time.deltaTime, 0, 0);
    }
}
