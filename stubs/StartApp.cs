// Stand-in for the StartApp ad service: it only logs that it was asked. No ad is ever shown here,
// so onBackPressed never handles the back press.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd()
		{
			MonoBehaviour.print("StartApp: loadAd");
		}

		public static bool onBackPressed(string gameObjectName)
		{
			MonoBehaviour.print("StartApp: onBackPressed " + gameObjectName);
			return false;
		}
	}
}
