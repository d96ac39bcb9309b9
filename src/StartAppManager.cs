/*
 * Gives game code static calls into the StartApp wrapper: show an interstitial and load the next
 * one, or add a top banner.
 */
using UnityEngine;
using StartApp;

public class StartAppManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public static void ShowStartApp_Interstitial()
	{
		StartAppWrapper.showAd();
		// Loads another interstitial only after showing the current one.
		StartAppWrapper.loadAd();
	}

    public static void ShowStartApp_Banner()
    {
        StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.TOP);

    }
}
