/*
 * Internal enum that tells the two native ad kinds apart, numbered zero and one.
 */
namespace AudienceNetwork
{
	internal enum NativeAdType
	{
		NativeAd,
		NativeBannerAd
	}
}
