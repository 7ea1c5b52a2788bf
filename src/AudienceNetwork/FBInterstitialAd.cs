/*
 * Declares interstitial ad callback delegates. The internal ones take an integer id and optional
 * error text, and the public ones omit the id.
 */
using UnityEngine;

namespace AudienceNetwork
{
	internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);

	internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);

	public delegate void FBInterstitialAdBridgeCallback();

	public delegate void FBInterstitialAdBridgeErrorCallback(string error);
}
