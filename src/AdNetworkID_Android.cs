/*
 * Holds Android ad network ids, the store package name and links as static strings, and starts the
 * ad SDKs through LoadAdNetworks. Calls after the first on Android, and calls on any other
 * platform, do nothing.
 */
using UnityEngine;

public class AdNetworkID_Android {

	public static string AD_MOB_ID = "ca-app-pub-0000000000000000/0000000000";
	public static string AD_MOB_INTERSTITIAL_ID = "ca-app-pub-0000000000000000/0000000001";

	public static string HEYZAP_PUBLISHER_ID = "YOUR_HEYZAP_PUBLISHER_ID";

	public static string LEADBOLT_ALERT_ID = "";
	public static string LEADBOLT_AUDIO_ID = "";
	public static string LEADBOLT_INTERSTITIAL_ID = "";
	public static string LEADBOLT_FIREWORKS_APIKEY = "";
	public static string FLURRY_ID = "";

	public static string PACKAGE_NAME = "com.example.transport.truck.farm.animal";
	
	public static string inap_NAME = "";
	public static string INAPP_ID = "";
	
	public static string APP_FIREWORK_ID = "";
	
	// Email tracker
	public static string EMAIL_SUBJECT = "";
	public static string EMAIL_VERSION = "1.0";
	public static string EMAIL_ID = "";

	public static string UnityAD_App_id = "YOUR_UNITY_ADS_APP_ID";

	public static string MORE_APPS_URL = "market://search?q=pub:Sample+Games";

	
	/// <summary>
	/// Static flag shared by every caller; nothing resets it.
	/// </summary>
	static bool loaded = false;
	public static void LoadAdNetworks() 
	{
		if(!loaded && Application.platform == RuntimePlatform.Android)
		{
			// Set before the SDK calls, so a call that throws is not retried later.
			loaded = true;
			Debug.Log("LoadAdNetworks called");       
			
			// The false argument turns off Unity Ads test mode.
			UnityEngine.Advertisements.Advertisement.Initialize(UnityAD_App_id,false);
			
			StartApp.StartAppWrapper.init();
			
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		}
	}
}
