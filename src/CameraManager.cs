using UnityEngine;

/// <summary>
/// Holds the car's mirror views; PauseMen turns the right mirror on and off.
/// </summary>
public class CameraManager : MonoBehaviour
{
	public GameObject RightMirror;
}
