using UnityEngine;

/// <summary>
/// Sits on the rider's Animator and hands it the lean flags that the input and the controller
/// set, each frame, as bools of the same names.
/// </summary>
public class BikeRiderAnim1 : MonoBehaviour
{
	public static bool RightFlip;
	public static bool LeftFlip;
	public static bool NormalPositionFlag;

	private Animator animator;

	private void Start()
	{
		animator = GetComponent<Animator>();
	}

	private void Update()
	{
		animator.SetBool("RightFlip", RightFlip);
		animator.SetBool("LeftFlip", LeftFlip);
		animator.SetBool("NormalPositionFlag", NormalPositionFlag);
	}
}
