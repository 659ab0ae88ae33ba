using UnityEngine;

public class MyGameInApp : MonoBehaviour {
  
	public static MyGameInApp _instance;
	// Use this for initialization
	void Awake () {
		_instance = this;
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void CallInAppFuntion(string str)
	{
		MainMenu._instance.BtnSound ();
		PurchaseHandler.instance.Purchase (str);
		
	}

	public void RemoveAds()
	{
		if (PlayerPrefs.GetInt ("remove_ads") == 0) {
			
			AdsManager.Instance.HideBanner ();

			#if UNITY_5 || UNITY_2019_1_OR_NEWER
			AdsManager.Instance.hideNativeAd();

			#endif

		} 
		PlayerPrefs.SetInt("remove_ads",1);
		PlayerPrefs.Save ();
		MainMenu._instance.removeAdsBtn.SetActive (false);
	}

	public void Cash_10k()
	{
		PlayerPrefs.SetInt ("cash",PlayerPrefs.GetInt ("cash")+10000);
		PlayerPrefs.Save ();
	}
	public void Cash_35k()
	{
		PlayerPrefs.SetInt ("cash",PlayerPrefs.GetInt ("cash")+35000);
		PlayerPrefs.Save ();
	}
	public void Cash_50k()
	{
		PlayerPrefs.SetInt ("cash",PlayerPrefs.GetInt ("cash")+50000);

		if (PlayerPrefs.GetInt ("remove_ads") == 0) {
			
			AdsManager.Instance.HideBanner ();

			#if UNITY_5 || UNITY_2019_1_OR_NEWER
			AdsManager.Instance.hideNativeAd();

			#endif

		} 
		PlayerPrefs.SetInt("remove_ads",1);
		PlayerPrefs.Save ();
		MainMenu._instance.removeAdsBtn.SetActive (false);
	}
	public void UnlockAllLevels()
	{
		MainMenu._instance.Unlock_All_levels ();
	}
	public void Ticket_5()
	{
		PlayerPrefs.SetInt ("ticket",PlayerPrefs.GetInt ("ticket")+5);
		ShowToast.showToastMessage ("5 Tickets has added successfully.");
		SpinGift._instance.ticketNumber = PlayerPrefs.GetInt ("ticket");
		MainMenu._instance.ticketBundlePanel.SetActive (false);
		MainMenu._instance.wheelGiftPanel.SetActive (true);
	}
	public void Ticket_10()
	{
		PlayerPrefs.SetInt ("ticket",PlayerPrefs.GetInt ("ticket")+10);
		ShowToast.showToastMessage ("10 Tickets has added successfully.");
		SpinGift._instance.ticketNumber = PlayerPrefs.GetInt ("ticket");
		MainMenu._instance.ticketBundlePanel.SetActive (false);
		MainMenu._instance.wheelGiftPanel.SetActive (true);
	}
	public void Ticket_20()
	{
		PlayerPrefs.SetInt ("ticket",PlayerPrefs.GetInt ("ticket")+20);
		ShowToast.showToastMessage ("20 Tickets has added successfully.");

		if (PlayerPrefs.GetInt ("remove_ads") == 0) {
			
			AdsManager.Instance.HideBanner ();

			#if UNITY_5 || UNITY_2019_1_OR_NEWER
			AdsManager.Instance.hideNativeAd();

			#endif

		} 
		PlayerPrefs.SetInt("remove_ads",1);
		PlayerPrefs.Save ();
		MainMenu._instance.removeAdsBtn.SetActive (false);
			SpinGift._instance.ticketNumber = PlayerPrefs.GetInt ("ticket");
		MainMenu._instance.ticketBundlePanel.SetActive (false);
		MainMenu._instance.wheelGiftPanel.SetActive (true);
	}
}
