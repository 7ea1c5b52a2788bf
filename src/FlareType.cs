/*
 * Two flare kinds, Negative and Positive, numbered zero and one.
 */
using UnityEngine;

public enum FlareType
{
	Negative,
	Positive
}
