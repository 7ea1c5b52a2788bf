using UnityEngine;

public class RotateScript : MonoBehaviour
{
    private void Start()
    {

    }

    private void Update()
    {
        // Adds 10 degrees about z on every frame, so the spin speed follows the frame rate.
        transform.Rotate(new Vector3(0f, 0f, 10f));
    }
}
