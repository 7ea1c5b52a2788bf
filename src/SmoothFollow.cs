using UnityEngine;

/// <summary>
/// On the main camera: follows the target from behind and above, easing toward it each frame,
/// until finishCameraFollow takes the camera to the finish gate.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	private float distance = 6f;
	private float height = 2.5f;
	private float damping = 3f;

	private void LateUpdate()
	{
		if (!target || finishCameraFollow.flag)
		{
			return;
		}
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0f, target.eulerAngles.y, 0f), damping * Time.deltaTime);
	}
}
