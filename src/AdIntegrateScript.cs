/*
 * Shows AdMob banner and interstitial ads on Android and Unity Ads rewarded videos, and suppresses
 * AdMob ads once the "removeads" PlayerPrefs key exists. Start publishes the instance, keeps it
 * across scene loads, requests the first interstitial and initializes Unity Ads. initTheAds
 * creates and shows the banner. Most public entry points first reread the key into
 * CONTROLLER.isAdPurchased as "1" or "0". Dismissing an interstitial shows the banner again and
 * requests the next interstitial. A finished rewarded video adds CONTROLLER.unityVideoCoinValue to
 * the stored coin text and refreshes the main menu.
 */
using UnityEngine.SocialPlatforms;
using UnityEngine;
using UnityEngine.Advertisements;
public class AdIntegrateScript : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so it is null until this component has started.
	/// </summary>
	public static AdIntegrateScript instance;

	private bool isUnityAdInDebugMode = false;

	string adMobAndroid_BannerID = "YOUR_ADMOB_ANDROID_BANNER_ID";
	string adMobAndroid_InterstitalID = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";

	string adMobiOS_BannerID = "YOUR_ADMOB_IOS_BANNER_ID";
	string adMobiOS_InterstitalID = "YOUR_ADMOB_IOS_INTERSTITIAL_ID";
	
	string _deviceType = "phone";
	string UnityAdsGameID = "YOUR_UNITY_ADS_GAME_ID";

	void Start () {

		instance = this;
		DontDestroyOnLoad(gameObject);

		 RequestInterestialAd ();
		 SetupUnityAds ();
	}

	public void initTheAds(){

		if (PlayerPrefs.HasKey ("removeads")) {
			CONTROLLER.isAdPurchased = "1";
		} else {
			CONTROLLER.isAdPurchased = "0";
		}

		InitAdIntegrate (); 
		ShowAd (); //shows banner
	}

	void OnEnable(){
		print ("===================ad enabled================");
		// The handler is removed again in OnDestroy.
		AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;

	}

	void OnDestroy()
	{
		AdMobAndroidManager.interstitialDismissingScreenEvent -= interstitialDismissingScreenEvent;
		AdMobAndroidManager.interstitialReceivedAdEvent -= this.interstitialReceivedAdEvent;
	}

	void interstitialDismissingScreenEvent(){
		print ("===============interstitialDismissingScreenEvent================");
		ShowAd (); //shows banner
		RequestInterestialAd (); // requesting interstitial afte cancel
	}

	//admob
	private void InitAdIntegrate() {
		
		if (PlayerPrefs.HasKey ("removeads")) {
			CONTROLLER.isAdPurchased = "1";
		} else {
			CONTROLLER.isAdPurchased = "0";
		}

		// The banner is hidden if ads were bought or CONTROLLER.isNeedBannerAd is 0. Otherwise a
		// smart banner is created at the bottom right.
		if(CONTROLLER.isAdPurchased == "1" || CONTROLLER.isNeedBannerAd == 0){
			HideAd ();
		}else {
			CONTROLLER.adType = "admob";
			Debug.Log("InitAdIntegrate Called " + CONTROLLER.isAdPurchased + " " + CONTROLLER.isNeedBannerAd);
			AdMobAndroid.createBanner (adMobAndroid_BannerID, AdMobAndroidAd.SmartBanner, AdMobAdPlacement.RightBottom);

			// Removing the handler before adding it keeps one subscription even if InitAdIntegrate
			// runs more than once.
			AdMobAndroidManager.interstitialReceivedAdEvent -= this.interstitialReceivedAdEvent;
			AdMobAndroidManager.interstitialReceivedAdEvent += this.interstitialReceivedAdEvent;

			ShowAd ();
		}

	}

	void adViewDidReceiveAdEvent() {
		Debug.Log ("\n\n==== adViewDidReceiveAdEvent ====\n\n");
	}


	private void RefreshAd() {
		AdMobAndroid.refreshAd (); 
	}

	//used to Hide banners
	public void HideAd(){
		AdMobAndroid.hideBanner (true); //for banner
	}

	//used to show banners
	public void ShowAd(){
		if (PlayerPrefs.HasKey ("removeads")) {
			CONTROLLER.isAdPurchased = "1";
		} else {
			CONTROLLER.isAdPurchased = "0";
		}

		// This uses the same rule as InitAdIntegrate but only toggles the banner that already
		// exists. hideBanner(false) makes it visible.
		if (CONTROLLER.isAdPurchased == "1" || CONTROLLER.isNeedBannerAd == 0) {
			HideAd ();

		} else {
			Debug.Log ("\n\n====Showing ad=====\n\n");
			AdMobAndroid.hideBanner (false);
		}



	}


	//=====interestial
	public void RequestInterestialAd() {
		
		if (PlayerPrefs.HasKey ("removeads")) {
			CONTROLLER.isAdPurchased = "1";
		} else {
			CONTROLLER.isAdPurchased = "0";
		}


		// Only the purchase matters here. CONTROLLER.isNeedBannerAd does not stop interstitials.
		if (CONTROLLER.isAdPurchased == "0") {
			AdMobAndroid.requestInterstital(adMobAndroid_InterstitalID);
		} else {
			HideAd ();
		}

	}

	//to call interestials
	public void ShowInterestialAd() {

		if (PlayerPrefs.HasKey ("removeads")) {
			CONTROLLER.isAdPurchased = "1";
		} else {
			CONTROLLER.isAdPurchased = "0";
		}


		if (CONTROLLER.isAdPurchased != "1") {
			// If no interstitial has loaded, the call does nothing. A later show depends on the
			// request made in Start or after the last dismissal.
			if (AdMobAndroid.isInterstitalReady ()) {
				AdMobAndroid.displayInterstital ();
				// Set only when an interstitial was actually displayed.
				GooglePlayRTMScript.isPausedAtFullAd = true;
			}
		} else {
			HideAd ();
		}
	}
		

	void interstitialReceivedAdEvent() {
		print ("==========interstitialReceivedAd Event=============");

	}

	//========unity ad integration
	public void SetupUnityAds (){
		// On unsupported platforms Unity Ads is never initialized, so ShowUnityAds finds no ready
		// zone and shows the toast.
		if (Advertisement.isSupported)
		{
			Advertisement.allowPrecache = true; //Added Precache
			Advertisement.Initialize(UnityAdsGameID, isUnityAdInDebugMode);
		}
	}



	public void ShowUnityAds (){
		if (Advertisement.isReady ("rewardedVideoZone") && !Advertisement.isShowing) {
			bool resultBool = false;
			var options = new ShowOptions {
				pause = true,
				resultCallback = result =>
				{
					print ("result==="+result);
					switch (result) {
						case ShowResult.Finished:
							resultBool = true;
							break;
						case ShowResult.Skipped:
							resultBool = false;
							break;
						case ShowResult.Failed:
							resultBool = false;
							break;

					}
					// Only ShowResult.Finished grants coins. For example, coinsValue "120" plus
					// unityVideoCoinValue 20 stores "140". int.Parse throws if coinsValue is not
					// an integer string.
					if (resultBool) {
						CONTROLLER.coinsValue = (int.Parse (CONTROLLER.coinsValue) + CONTROLLER.unityVideoCoinValue).ToString();
						MainMenu.instance.uiLabelPlayerCoinsValueInLandPage.text = CONTROLLER.coinsValue;
						MainMenu.instance.googlePlayScript.updateTheCurrentCoinsAndXp ();
						MainMenu.instance.obj_PopupScript.showThePopupByLabel("Now you earned " + CONTROLLER.unityVideoCoinValue + " coins!");
					}
				}
			};
			Advertisement.Show ("rewardedVideoZone",options);
		} 
		else {
			MainMenu.instance.objNative.Call("showTheToast","No video/offer right now!");
		}
		// The analytics hit is sent on every call, whether or not a video was shown.
		Analytics.gua.sendEventHit ("Click", "WatchVideo-Unity", null, -1);
	}





}
