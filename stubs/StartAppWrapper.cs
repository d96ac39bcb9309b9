// Stand-in for the StartApp ad SDK: no ad service is reached; each call logs what it was asked.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { AUTOMATIC }

		public enum BannerPosition { TOP }

		public static void init ()
		{
			Debug.Log ("StartApp init");
		}

		public static void loadAd ()
		{
			Debug.Log ("StartApp loadAd");
		}

		public static void showAd ()
		{
			Debug.Log ("StartApp showAd");
		}

		public static void addBanner (BannerType type, BannerPosition position)
		{
			Debug.Log ("StartApp addBanner " + type + " " + position);
		}
	}
}
