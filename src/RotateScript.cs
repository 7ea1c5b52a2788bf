using UnityEngine;

public class RotateScript : MonoBehaviour
{
    private void Start()
    {

    }

    private void Update()
    {
        // Adds 10 degrees about z on every frame, so the spin speed follows the frame rate. The x
        // and y passed here are quaternion parts, not angles.
        transform.Rotate(new Vector3(transform.rotation.x, transform.rotation.y, 10f));
    }
}
