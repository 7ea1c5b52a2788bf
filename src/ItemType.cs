/*
 * Three item kinds, Ring, Mirror and Spoiler, numbered zero to two.
 */
using UnityEngine;

public enum ItemType
{
	Ring,
	Mirror,
	Spoiler
}
