// Stand-in for the Chartboost ad SDK, an ad service not rebuilt: it prints the ad it would show.
using UnityEngine;

public static class Chartboost
{
	public static void showInterstitial(string location)
	{
		Debug.Log("ad " + location);
	}
}
