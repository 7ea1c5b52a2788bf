/*
 * Declares native ad callback delegates. The internal ones take an integer id and optional error
 * text, and the public ones omit it.
 */
using UnityEngine;

namespace AudienceNetwork
{
	internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);

	internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);

	public delegate void FBNativeAdBridgeCallback();

	public delegate void FBNativeAdBridgeErrorCallback(string error);
}
