/*
 * Shop dialog that passes purchase buttons to the purchaser, hides the no-ads offers once ads are
 * bought, and may queue a one-time gift offer when it closes. Two flags are stored in PlayerPrefs
 * as 1 or 0, while gift state lives on TaskManager and PlayerData. Novice, NomOne and NomTwo
 * credit currency and clear their gift flag. When a win screen is pending, they show the Win
 * dialog in place of the current one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopDialog : Dialog
{
    static ShopDialog _instance;
    public static ShopDialog instance
    {
        get
        {
            if (ReferenceEquals(_instance, null))
            {
                _instance = new ShopDialog();
            }
            return ShopDialog._instance;
        }
    }
    public static string ISSHOW = "IsShow";

    bool _isShow;
    public bool IsShow
    {
        // A missing key reads as false.
        get { return PlayerPrefs.HasKey(ISSHOW) ? (PlayerPrefs.GetInt(ISSHOW) == 1 ? true : false) : false; }
        set { PlayerPrefs.SetInt(ISSHOW, value ? 1 : 0); }
    }

    public static string ISHASBUY = "IsHasBuy";
    bool _isHasBuy;
    public bool IsHasBuy
    {
        get { return PlayerPrefs.HasKey(ISHASBUY) ? (PlayerPrefs.GetInt(ISHASBUY) == 1 ? true : false) : false; }
        set { PlayerPrefs.SetInt(ISHASBUY, value ? 1 : 0); }
    }

    public void OnBuyProduct(int index)
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        Purchaser.instance.BuyProduct(index);
    }

    protected override void Start()
    {
        base.Start();
        // Update applies this same size again every frame, so it stays at 398 by 530.
        Bg.GetComponent<RectTransform>().sizeDelta = new Vector2(398f, 530f);
    }

    public Image NoAdsOne;
    public Image NoAdsTwo;
    public Image Bg;
    void Update()
    {
  
        Bg.GetComponent<RectTransform>().sizeDelta = new Vector2(398f, 530f);
        // The no-ads images are only hidden here and are never shown again.
        if (PlayerData.instance.IsBuyAds)
        {
            NoAdsOne.gameObject.SetActive(false);
            NoAdsTwo.gameObject.SetActive(false);
      
        }
    }

    public override void Close()
    {
        base.Close();

 
        // Both blocks need FirstGoShop set and no gift pending. The first block clears
        // FirstGoShop, so the second can run only when the first was skipped, which happens when
        // the first gift was already bought.
        if (!TaskManager.instance.IsNoviceGift && !TaskManager.instance.IsNomOneGift && !TaskManager.instance.IsNomTwoGift && PlayerData.instance.FirstGoShop && !TaskManager.instance.IsBuyOneGift)
        {

            PlayerData.instance.FirstGoShop = false;
            // If a purchase was made, FirstGoShop is still cleared but no offer is queued.
            if (!IsHasBuy)
            {
                TaskManager.instance.IsNomOneGift = true;

                IsShow = true;
            }
        }
        if (!TaskManager.instance.IsNoviceGift && !TaskManager.instance.IsNomOneGift && !TaskManager.instance.IsNomTwoGift && PlayerData.instance.FirstGoShop && !TaskManager.instance.IsBuyTwoGift)
        {
            PlayerData.instance.FirstGoShop = false;
            
            if (!IsHasBuy)
            {
                TaskManager.instance.IsNomTwoGift = true;

                IsShow = true;
            }
        }
    }
    public void Novice()
    {
        TaskManager.instance.IsNoviceGift = false;
        PlayerData.instance.IsBuyAds = true;

        CurrencyController.CreditBalance(1200);
        // The Win dialog returns only on this one level, and only while BackWin is set.
        if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 0 && Prefs.currentLevel == 9)
        {
            if (TaskManager.instance.BackWin)
            {
                TaskManager.instance.BackWin = false;
          
                DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
            }
        }
    }
    public void NomOne()
    {
        TaskManager.instance.IsNomOneGift = false;
        TaskManager.instance.IsBuyOneGift = true;
        CurrencyController.CreditBalance(200);
       
        // IsBuyGift is cleared before Win is shown, so a later gift purchase does not show Win
        // again.
        if (TaskManager.instance.IsBuyGift)
        {
            TaskManager.instance.IsBuyGift = false;
     
            DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
        }
    }
    public void NomTwo()
    {
        TaskManager.instance.IsNomTwoGift = false;
        TaskManager.instance.IsBuyTwoGift = true;
        CurrencyController.CreditBalance(800);
      
        if (TaskManager.instance.IsBuyGift)
        {
            TaskManager.instance.IsBuyGift = false;

            DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
        }

        // Unlike NomOne, this method also sets IsAllSale.
        PlayerData.instance.IsAllSale = true;
    }
}
