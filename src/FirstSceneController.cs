/*
 * Runs the first scene: shows a splash panel for two seconds, then swaps to the main panel. It
 * toggles the about-us and rate buttons from the ad manager's switches and keeps a few player
 * flags in PlayerPrefs. Rating through the market stores a flag, credits 200 currency and rechecks
 * the buttons so the rate button hides.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;


public class FirstSceneController : MonoBehaviour
{

    public static FirstSceneController instance;
    public static string TIM = "Tim";
    public static string ISSLOT = "IsSlot";
    public bool IsShow;
    public GameObject SplashPanel;
    public GameObject Mainpanel;



    public GameObject AboutUsPanel;
    public Button _btnFiveStar;
    public Button _btnAboutUs;
    int _tim;

    public int Tim
    {
        // Reads 0 when the key has never been stored.
        get { return PlayerPrefs.HasKey(TIM) ? PlayerPrefs.GetInt(TIM) : 0; }
        set { PlayerPrefs.SetInt(TIM, value); }
    }


    public void CheckShowButton()
    {
        if (YunBuAdManager.Instance.CanShowSwich("kefu"))
        {
            _btnAboutUs.gameObject.SetActive(true);
        }
        else
        {
            _btnAboutUs.gameObject.SetActive(false);
        }
        // The rate button needs both the showMarket switch and no stored FiveStar flag.
        if (YunBuAdManager.Instance.CanShowSwich("showMarket") && PlayerPrefs.GetInt("FiveStar",0) == 0)
        {
            _btnFiveStar.gameObject.SetActive(true);
        }
        else
        {
            _btnFiveStar.gameObject.SetActive(false);
        }
    }

    public void CloseFiveStar()
    {
        _btnFiveStar.gameObject.SetActive(false);
    }

    public void GoToMarket()
    {
        YunBuAdManager.Instance.GoToMarket((onfinish) =>
        {
            Debug.Log("好评完毕");
            PlayerPrefs.SetInt("FiveStar",1);
            PlayerPrefs.Save();
            CurrencyController.CreditBalance(200);
            CheckShowButton();
        });
    }

    bool _isSlot;
    public bool IsSlot
    {
        // True only for a stored 1; a missing key reads as false.
        get { return (PlayerPrefs.HasKey(ISSLOT) ? (PlayerPrefs.GetInt(ISSLOT) == 1 ? true : false) : false); }
        set { PlayerPrefs.SetInt(ISSLOT, value ? 1 : 0); }
    }

    void Awake()
    {
        instance = this;
    }


    public void OpenAboutUsPanel()
    {
        AboutUsPanel.SetActive(true);
    }

    public void CloseAboutUsPanel()
    {
        AboutUsPanel.SetActive(false);
    }

    void Start()
    {
        CheckShowButton();
        // Invoke finds the method by name, so the string must match FinishLoadSplashImage.
        Invoke("FinishLoadSplashImage", 2f);
    }

    //启动界面结束
    void FinishLoadSplashImage()
    {
        SplashPanel.SetActive(false);
        Mainpanel.SetActive(true);
    }

    void Update()
    {
    }

    void NewDay()
    {
        PlayerData.instance.Current = System.DateTime.Now.Day;

        // On the first call after IsDay is cleared, the current day becomes the reference day; a
        // later call on another day of the month clears IsDay and sets Tim to 1.
        if (!PlayerData.instance.IsDay)
        {
            PlayerData.instance.Last = PlayerData.instance.Current;
            PlayerData.instance.IsDay = true;
        }

        if (System.DateTime.Now.Day != PlayerData.instance.Last)
        {
            PlayerData.instance.IsDay = false;
            Tim = 1;
        }
    }
}
