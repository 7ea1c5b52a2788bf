/*
 * Two input modes, Keyboard and Mobile, numbered zero and one.
 */
using UnityEngine;

public enum InputType
{
	Keyboard,
	Mobile
}
