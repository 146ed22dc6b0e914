// Stand-in for the ad service's client (not rebuilt here): no ad is shown. Each call answers at
// once, so the callers' callbacks run: a video counts as watched, the market visit as made.
// Switches and video readiness are on unless a test or program turns them off.
using System;

public class YunBuAdManager
{
    static YunBuAdManager instance;
    public static YunBuAdManager Instance { get { return instance ?? (instance = new YunBuAdManager()); } }

    public bool switchesOn = true;
    public bool videoReady = true;
    public int interstitialsShown;

    public bool CanShowSwich(string name) { return switchesOn; }
    public bool HasVideo(string placement) { return videoReady; }

    public void ShowVideo(string placement, bool rewarded, Action<bool> onFinish)
    {
        if (onFinish != null) onFinish(videoReady);
    }

    public void ShowInterstitial(string placement, bool force, Action<bool> onFinish)
    {
        interstitialsShown++;
        if (onFinish != null) onFinish(true);
    }

    public void GoToMarket(Action<bool> onFinish)
    {
        if (onFinish != null) onFinish(true);
    }
}
