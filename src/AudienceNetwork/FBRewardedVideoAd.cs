/*
 * Declares rewarded video callback delegates. The internal ones take an integer id and optional
 * error text, and the public ones omit the id.
 */
using UnityEngine;

namespace AudienceNetwork
{
	internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);

	internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);

	public delegate void FBRewardedVideoAdBridgeCallback();

	public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);
}
