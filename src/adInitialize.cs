/*
 * Sets up the ad SDKs once per run and exposes thin wrappers that forward show, hide and request
 * calls to AdsManager.Instance. Awake passes the serialized ids, sizes and positions to the
 * AdsManager setup calls.
 */
using UnityEngine;

public class adInitialize : MonoBehaviour {

	/// <summary>
	/// Static, so it stays false after the first Awake and later instances in the same run skip the
	/// setup.
	/// </summary>
	static public bool initializeOnce = true;

	[SerializeField] private string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";

	[SerializeField]
	private string BannerId;    //banner

	[SerializeField]
	private string InterstitialId;    //interistial

	[SerializeField]
	private string unityid;

	[SerializeField]
	private string heyzappid;

	[SerializeField]
	private string admobRewardedVideo;

	public string nativeAdID;
	public int nativeWidth = 280;
	public int nativeHeight = 250;


	public admob.nativePosEnums bannerPos;
	public admob.nativePosEnums nativePos;

	public bool smartBanner;



	void Awake()
	{
		// Runs on every Awake, before the once-only check, so each load of this component resets
		// time scale to 1.
		Time.timeScale = 1;
		if (initializeOnce){
			initializeOnce = false;
			// Banner and native positions are passed as integer codes produced by getAdsPos.
			AdsManager.Instance.initAdmob (BannerId, InterstitialId, getAdsPos(bannerPos), smartBanner);
			AdsManager.Instance.initNativeAds (nativeAdID, nativeWidth, nativeHeight, getAdsPos (nativePos));
			AdsManager.Instance.RequestRewardBasedVideo (admobRewardedVideo);
			AdsManager.Instance.InitHeyzap(heyzappid);
			AdsManager.Instance.InitAppLovin (AppLovin_sdk_Key);
			AdsManager.Instance.LoadAppLovin ();
			AdsManager.Instance.LoadApLovinRewardedVideo ();
			AdsManager.Instance.InitUnityadd (unityid);
		}

	}

	public void requestAdmobRewarded()
	{
		AdsManager.Instance.RequestRewardBasedVideo (admobRewardedVideo);

	}

	public void showAdmobRewarded()
	{
		AdsManager.Instance.ShowRewardBasedVideo ();
	}

	public void showlargeNativeAd()
	{
		AdsManager.Instance.showNativeAds();
	}

	public void showAdmobBanner()
	{
		AdsManager.Instance.ShowBanner();
	}

	public void hideLargeNativeAd()
	{
		AdsManager.Instance.hideNativeAd();
	}

	public void hideAdmobBanner()
	{
		AdsManager.Instance.HideBanner();
	}

	public void showAdmobInterstitial()
	{
		AdsManager.Instance.ShowInterstitial();
	}

	public void showApplovinAD()
	{
		AdsManager.Instance.ShowApLovinRewardedVideo ();
	}

	public void showUnityAD()
	{
		
		AdsManager.Instance.ShowUnityADS ();
	}

	public void showHeyzap()
	{
		AdsManager.Instance.heyzapShow ();
	}

	public void showTestSuite()
	{
		AdsManager.Instance.showTestSuite();
	}


	/// <summary>
	/// Converts the position enum to the integer code passed to AdsManager: 0 to 9 in the order
	/// listed, with any unlisted value falling back to 2, the same code as BOT_RIGHT.
	/// </summary>
	public int getAdsPos(admob.nativePosEnums tempPos)
	{
		switch (tempPos) {
		case admob.nativePosEnums.BOT_CENTER:
			return 0;
		case admob.nativePosEnums.BOT_LEFT:
			return 1;
		case admob.nativePosEnums.BOT_RIGHT:
			return 2;
		case admob.nativePosEnums.CENTER:
			return 3;
		case admob.nativePosEnums.MID_LEFT:
			return 4;
		case admob.nativePosEnums.MID_RIGHT:
			return 5;
		case admob.nativePosEnums.TOP_CENTER:
			return 6;
		case admob.nativePosEnums.TOP_LEFT:
			return 7;
		case admob.nativePosEnums.TOP_RIGHT:
			return 8;
		case admob.nativePosEnums.WRONG_PLACEMENT:
			return 9;

		default:
			return 2;
		
		}
	}

}
