/*
 * Shows a Chartboost interstitial at the Default location when invoked.
 */
using UnityEngine;

public class AddsScript : MonoBehaviour
{
	public void ShowChartBoost()
	{
		Chartboost.showInterstitial("Default");
	}
}
