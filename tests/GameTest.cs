using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The engine stand-in and PlayerPrefs are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh install: empty PlayerPrefs, no objects, no scenes, unpaid store.
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Store.AnswerPaidInTest(false);
        YunBuAdManager.Instance.switchesOn = true;
        YunBuAdManager.Instance.videoReady = true;
        CurrencyController.Old = CurrencyController.change = CurrencyController.Add = 0;
    }

    // Loads the Home scene as the example does and lets the splash give way.
    protected static void LoadHome()
    {
        Host.AddScene("Home", HomeScene.Build);
        Host.AddScene("SelectWorld", () => { });
        Host.LoadScene(0);
        Host.Run(3f);
    }
}
