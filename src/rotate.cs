/*
 * Turns the object around the world's vertical axis every frame.
 */
using UnityEngine;
public class rotate : MonoBehaviour
{
    private void Update()
    {
        // Scaling by deltaTime gives 5 degrees per second at any frame rate.
        transform.Rotate(Vector3.up * Time.deltaTime * 5f , Space.World);
    }
}
