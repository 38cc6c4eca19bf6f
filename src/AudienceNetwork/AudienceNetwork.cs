/*
 * Declares the banner size choices, the callback delegate types for banner view, interstitial,
 * native and rewarded video ads, and a small ad-settings bridge interface. None of these types is
 * used by the game scripts in this document.
 */
using UnityEngine;

namespace AudienceNetwork
{
	/// <summary>
	/// The three members are numbered 0 to 2; the height in each name is the only size information
	/// given here.
	/// </summary>
	public enum AdSize
	{
		BANNER_HEIGHT_50 = 0,
		BANNER_HEIGHT_90 = 1,
		RECTANGLE_HEIGHT_250 = 2,
	}
	/// <summary>
	/// Public callbacks carry either nothing or an error string. Each internal "External" variant
	/// has the same shape plus a leading int uniqueId.
	/// </summary>
	public delegate void FBAdViewBridgeCallback();
	public delegate void FBAdViewBridgeErrorCallback(string error);
	internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
	internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
	public delegate void FBInterstitialAdBridgeCallback();
	public delegate void FBInterstitialAdBridgeErrorCallback(string error);
	internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
	internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
	public delegate void FBNativeAdBridgeCallback();
	public delegate void FBNativeAdBridgeErrorCallback(string error);
	internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
	internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
	public delegate void FBNativeAdHandlerValidationCallback(bool success);
	public delegate void FBRewardedVideoAdBridgeCallback();
	public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);
	internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
	internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
	/// <summary>
	/// Exposes only two settings, adding a test device ID and setting a URL prefix.
	/// </summary>
	internal interface IAdSettingsBridge
	{
		void addTestDevice(string deviceID);
		void setUrlPrefix(string urlPrefix);
	}
}
