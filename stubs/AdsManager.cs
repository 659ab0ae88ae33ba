// Stand-in of the ad networks' plug-in (banner, native, interstitial and rewarded ads). Each call
// prints one line; a rewarded video always plays to its end.
using System;
using UnityEngine.SceneManagement;

public class AdsManager
{
	public static AdsManager Instance { get; } = new AdsManager ();

	static void Show (string call)
	{
		Console.WriteLine ("Ads: " + call);
	}

	public void initAdmob (string bannerId, string interstitialId, int bannerPosition, bool smartBanner) { Show ("initAdmob position " + bannerPosition); }
	public void initNativeAds (string nativeAdId, int width, int height, int position) { Show ("initNativeAds " + width + "x" + height + " position " + position); }
	public void RequestRewardBasedVideo (string adUnitId) { Show ("RequestRewardBasedVideo"); }
	public void InitHeyzap (string publisherId) { Show ("InitHeyzap"); }
	public void InitAppLovin (string sdkKey) { Show ("InitAppLovin"); }
	public void LoadAppLovin () { Show ("LoadAppLovin"); }
	public void LoadApLovinRewardedVideo () { Show ("LoadApLovinRewardedVideo"); }
	public void InitUnityadd (string gameId) { Show ("InitUnityadd"); }
	public void ShowRewardBasedVideo () { Show ("ShowRewardBasedVideo"); }
	public void showNativeAds () { Show ("showNativeAds"); }
	public void hideNativeAd () { Show ("hideNativeAd"); }
	public void ShowBanner () { Show ("ShowBanner"); }
	public void HideBanner () { Show ("HideBanner"); }
	public void ShowInterstitial () { Show ("ShowInterstitial"); }
	public void ShowApLovinRewardedVideo () { Show ("ShowApLovinRewardedVideo"); }
	public void ShowUnityADS () { Show ("ShowUnityADS"); }
	public void heyzapShow () { Show ("heyzapShow"); }
	public void showTestSuite () { Show ("showTestSuite"); }
	public void QuitApplovinHeyzappUnity () { Show ("QuitApplovinHeyzappUnity"); }
	public void PauseUnityHeyzappAdmob () { Show ("PauseUnityHeyzappAdmob"); }
	public void CompleteUnityAdmob () { Show ("CompleteUnityAdmob"); }
	public void FailHeyzappUnityAdmob () { Show ("FailHeyzappUnityAdmob"); }

	/// <summary>
	/// Plays the rewarded video to its end and sets the completion flag that the current scene's
	/// script polls.
	/// </summary>
	public void showRewardedUnity ()
	{
		Show ("showRewardedUnity: video watched to the end");
		if (SceneManager.GetActiveScene ().name == "GamePlay") {
			GameManager.isRewardedVideoComplete = true;
		} else {
			MainMenu.isRewardedVideoComplete = true;
		}
	}
}
