using UnityEngine;

public class RotateWheel : MonoBehaviour
{

    public float speed = 500;
    // Update is called once per frame
    void Update()
    {
        // Each frame turns the wheel about its own X axis by -speed times frame time. For example,
        // 500 at 60 fps gives about -8.3 degrees.
        gameObject.transform.Rotate(new Vector3(-1 * speed * Time.deltaTime, 0, 0), Space.Self);
    }
}
