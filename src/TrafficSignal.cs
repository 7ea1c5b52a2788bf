using System.Collections;
using UnityEngine;

/// <summary>
/// Cycles SignalColor through "Green", "Yellow" and "Red" on its own timer.
/// </summary>
public class TrafficSignal : MonoBehaviour
{
	public string SignalColor = "Green";

	private IEnumerator Start()
	{
		while (true)
		{
			SignalColor = "Green";
			yield return new WaitForSeconds(10f);
			SignalColor = "Yellow";
			yield return new WaitForSeconds(3f);
			SignalColor = "Red";
			yield return new WaitForSeconds(10f);
		}
	}
}
