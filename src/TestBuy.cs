/*
 * Sends in-app purchase requests by product id and handles the purchase-finished callback from
 * Purchaser. Start registers OnFinishIAP as Purchaser's callback, replacing any earlier one. A
 * successful purchase of one of the five regular ids credits coins and marks ShopDialog as bought,
 * and the two largest packs also set IsBuyAds. The three sales ids hand off to ShopDialog methods
 * instead of crediting coins here.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
 
public class TestBuy : MonoBehaviour {
    
	private int items;
	
	// Use this for initialization
	void Start () {
		Purchaser.instance.onFinishIAP = OnFinishIAP;
	}

	private void OnFinishIAP(string id, bool result)
	{    
		// Failed purchases are ignored and give no feedback.
		if(result == true)
		{
			//产品1 100金币
			if(id == "com.wordbake.coins100")
			{
				// Clearing id after a match makes every later id check fail, so at most one branch
				// runs.
				id = string.Empty;
		        CurrencyController.CreditBalance(100);
		        ShopDialog.instance.IsHasBuy = true;
			}

			//产品2 300金币
			if(id == "com.wordbake.coins300")
			{
				id = string.Empty;
				CurrencyController.CreditBalance(300);
		        ShopDialog.instance.IsHasBuy = true;
			}

			//产品3 550金币
			if(id == "com.wordbake.coins550")
			{
				id = string.Empty;
				CurrencyController.CreditBalance(550);
		        ShopDialog.instance.IsHasBuy = true;
			}

			//产品4 1300金币
			if(id == "com.wordbake.coins1300")
			{
				id = string.Empty;
				CurrencyController.CreditBalance(1300);
		        ShopDialog.instance.IsHasBuy = true;
                // This pack and the 2900 pack set IsBuyAds, which WorldController checks before
                // showing an interstitial.
                PlayerData.instance.IsBuyAds = true;// 不显示广告
			}

			//产品5 2900金币
			if(id == "com.wordbake.coins2900")
			{
				id = string.Empty;
				CurrencyController.CreditBalance(2900);
		        ShopDialog.instance.IsHasBuy = true;
                PlayerData.instance.IsBuyAds = true;// 不显示广告
			}
   
            // 6 200
            if(id == "com.wordbake.sales.coins200")
			{
				id = string.Empty;
                // The coins for sales packs are not credited here; the matching ShopDialog method
                // handles them.
                ShopDialog.instance.NomOne();
			}

            // 7 800
            if(id == "com.wordbake.sales.coins800")
			{
				id = string.Empty;
                ShopDialog.instance.NomTwo();
			}
            
            // 8 1200
            if(id == "com.wordbake.sales.coins1200")
			{
				id = string.Empty;
                ShopDialog.instance.Novice();
			}

		}
	}

    /// <summary>
    /// Every buy button goes through here, and the result arrives later through OnFinishIAP.
    /// </summary>
    public void OnBuyItem(string itemid)
	{
		Purchaser.instance.BuyProductID(itemid);
	}
  
  
    public void OnBuyOne()// 100 coins
    {   
		OnBuyItem("com.wordbake.coins100");
    }
    public void OnBuyTwo()// 300 coins
    {
		OnBuyItem("com.wordbake.coins300");
    }
    public void OnBuyThree()// 550 coins
    {
		OnBuyItem("com.wordbake.coins550");
    }
    public void OnBuyFour()// 1300 coins
    {
		OnBuyItem("com.wordbake.coins1300");
    }
    public void OnBuyFive()// 2900 coins
    {
		OnBuyItem("com.wordbake.coins2900");
    }
    public void OnBuySix()// 200 coins
    {       
        OnBuyItem("com.wordbake.sales.coins200");
    }
    public void OnBuySeven()// 800 coins
    {       
		OnBuyItem("com.wordbake.sales.coins800");
    }
    public void OnBuyEight()// 1200 coins
    {       
        OnBuyItem("com.wordbake.sales.coins1200");
    }
}
