/*
 * Keeps ad identifiers and store links as static strings, and offers static calls that pass
 * requests on to the banner and interstitial singletons and the StartAppWrapper splash, so callers
 * never use those objects directly.
 */
using UnityEngine;
using StartApp;

public class AdNetwork : MonoBehaviour {
	
	public static string AD_MOB_ID="YOUR_ADMOB_BANNER_ID";
	public static string AD_MOB_INTERSTITIAL_ID="YOUR_ADMOB_INTERSTITIAL_ID";
	public static string AD_MOB_VIDEO_INTERSTITIAL_ID="YOUR_ADMOB_VIDEO_INTERSTITIAL_ID";
	public static string HEYZAP_PUBLISHER_ID = "YOUR_HEYZAP_PUBLISHER_ID";
	
	
	//Must have same id as manifest
	public static string PACKAGE_NAME = "com.example.racing.truck.drive";
	public static string leadboltApiKey = "YOUR_LEADBOLT_API_KEY";
	public static  string UnityAD_App_id="YOUR_UNITY_ADS_APP_ID";
	public static string APP_STORE_URL="market://details?id=com.example.racing.truck.drive";
	public static string MORE_APPS_URL = "https://play.google.com/store/apps/developer?id=Sample+Developer";
	
	/// <summary>
	/// Call once at startup: it shows the splash and banner, then requests an interstitial ahead of
	/// any showAdMobInterstitial call.
	/// </summary>
	public static void loadAdNetwork(){
		StartAppWrapper.showSplash();
		AdmobBanner.instance.show();
		AdmobInterstitial.instance.requestInterstitial();
	}
	
	/// <summary>
	/// Returns APP_STORE_URL unchanged, so editing that field also changes the rate link.
	/// </summary>
	public static string rateUsLink(){
		
		return APP_STORE_URL;
		
	}
	
	
	//Admob
	
	public static void showAdMob(){
		AdmobBanner.instance.show();
	}
	public static void hideAdmob(){
		AdmobBanner.instance.hide();
	}
	public static void showAdMobInterstitial(){
		AdmobInterstitial.instance.show();
	}
	
	
}
