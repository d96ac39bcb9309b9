// Stand-in for the Chartboost ad SDK: no ad service is reached; it logs what it was asked.
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class Chartboost
	{
		public static void cacheInterstitial (CBLocation location)
		{
			Debug.Log ("Chartboost cacheInterstitial " + location);
		}
	}
}
