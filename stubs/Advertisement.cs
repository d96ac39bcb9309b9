// Stand-in for the Unity Ads SDK: no ad service is reached; it logs what it is asked.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize (string appId, bool testMode)
		{
			initialized = true;
			Debug.Log ("Unity Ads initialized: " + appId + ", test mode " + testMode);
		}

		public static bool isReady () => initialized;

		public static void Show ()
		{
			Debug.Log ("Unity Ads ad shown");
		}
	}
}
