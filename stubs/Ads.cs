// Stand-ins for the ad networks' plug-ins (AdMob, Chartboost, LeadBolt): each writes what it was
// asked to the log; AdMob keeps whether it is started.
using UnityEngine;

public static class AdMob
{
	public static bool started;

	public static void StartAdMob()
	{
		started = true;
		Debug.Log("AdMob.StartAdMob");
	}

	public static void StopAdMob()
	{
		started = false;
		Debug.Log("AdMob.StopAdMob");
	}

	public static void showInterstitial()
	{
		Debug.Log("AdMob.showInterstitial");
	}
}

public static class LeadBoltWrapper
{
	public static void LoadAlert()
	{
		Debug.Log("LeadBoltWrapper.LoadAlert");
	}
}

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class CBExternal
	{
		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("CBExternal.showInterstitial " + location);
		}
	}
}
