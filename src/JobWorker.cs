/*
 * Holds callback slots for scene entry, store links, daily gifts, banners and interstitials,
 * reached through a static instance that the most recent Awake sets.
 */
using System;
using UnityEngine;

public class JobWorker : MonoBehaviour
{
    public System.Action<string> onEnterScene;
    public System.Action onLink2Store;
    public System.Action onDailyGiftReceived;
    public System.Action onShowBanner;
    public System.Action onCloseBanner;
    public System.Action onShowFixedBanner;
    public System.Action onShowInterstitial;
    public static JobWorker instance;

    void Awake()
    {
        instance = this;
    }
    #region Unity Lifecycle

    void Start()
    {
    }
    #endregion
}
