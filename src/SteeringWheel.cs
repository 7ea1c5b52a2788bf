using UnityEngine;

/// <summary>
/// The on-screen steering wheel; PauseMen.Controlller hands the visible one to InputSystem.
/// </summary>
public class SteeringWheel : MonoBehaviour
{
}
