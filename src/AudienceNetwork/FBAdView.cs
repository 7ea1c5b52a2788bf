/*
 * Declares banner placement and size enums, plus callback delegates for ad view events. The
 * internal delegates carry an integer id; the public ones do not.
 */
using UnityEngine;

namespace AudienceNetwork
{
	public enum AdPosition
	{
		/// <summary>
		/// Explicitly zero, so this is also the default value of an unset AdPosition.
		/// </summary>
		CUSTOM = 0,
		TOP = 1,
		BOTTOM = 2
	}

	public enum AdSize
	{
		BANNER_HEIGHT_50,
		BANNER_HEIGHT_90,
		RECTANGLE_HEIGHT_250
	}

	internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);

	internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);

	public delegate void FBAdViewBridgeCallback();

	public delegate void FBAdViewBridgeErrorCallback(string error);
}
