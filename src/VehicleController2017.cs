using UnityEngine;

/// <summary>
/// The car. VehicleLoader sets its LifePoint, the respawn point; Gamestart is cleared at the End
/// Point.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class VehicleController2017 : MonoBehaviour
{
	public static VehicleController2017 instance;

	public GameObject LifePoint;

	public bool Gamestart;

	private void Awake()
	{
		instance = this;
	}
}
