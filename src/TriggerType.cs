/*
 * Two trigger sides, Front and Back, numbered zero and one.
 */
using UnityEngine;

public enum TriggerType
{
	Front,
	Back
}
