/*
 * Serializable settings filled in from the Inspector: ad timing and reward values, store and page
 * identifiers, and per-platform AdMob unit IDs for interstitial, banner and rewarded ads.
 */
using UnityEngine;
using System;

[Serializable]
public class GameConfig
{
	public Admob admob;

	[Header("")]
	public int adPeriod;
	public int rewardedVideoPeriod;
	public int rewardedVideoAmount;
	public string androidPackageID;
	public string iosAppID;
	public string facebookPageID;
}

[Serializable]
public class Admob
{
	[Header("Interstitial")]
	public string androidInterstitial;
	public string iosInterstitial;

	[Header("Banner")]
	public string androidBanner;
	public string iosBanner;

	[Header("RewardedVideo")]
	public string androidRewarded;
	public string iosRewarded;
}
