/*
 * Free-coins dialog. On Start it finds the Content/Close and Content/btnClose buttons and shows
 * Close only while a "free" rewarded video is available. Close plays the video, and btnClose
 * dismisses the dialog. When the video callback runs, it credits 200 through CreditBalance and
 * closes the dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static CurrencyController;

public class FreeRewardedVideoDialog : Dialog
{
    private Button Close;
    private Button btnClose;

    private void OnEnable()
    {
        
    }

    protected override void Start()
    {
        base.Start();

        Close = gameObject.transform.Find("Content").Find("Close").GetComponent<Button>();
        btnClose = gameObject.transform.Find("Content").Find("btnClose").GetComponent<Button>();

        if (YunBuAdManager.Instance.HasVideo("free"))
        {
            Close.gameObject.gameObject.SetActive(true);
        }
        else
        {
            Close.gameObject.gameObject.SetActive(false);
        }

        Close.onClick.AddListener(WatchVideoClick);
        btnClose.onClick.AddListener(CloseFreeCoinsPanel);
    }
    void CloseFreeCoinsPanel()
    {
        base.Close();
    }

    public void WatchVideoClick()
    {
        // When no video is available, the click only plays the button sound.
        if (YunBuAdManager.Instance.HasVideo("free"))
        {
            // The callback's argument is not checked, so the reward and close follow any callback.
            YunBuAdManager.Instance.ShowVideo("free", true, (onfinish) =>
            {
                CreditBalance(200);
                base.Close();
            });
        }
        Sound.instance.PlayButton(Sound.Button.Default);
    }
}
