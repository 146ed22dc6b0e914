using UnityEngine.Purchasing;

/// <summary>
/// Buys products through the store; the answer goes to onFinishIAP.
/// </summary>
public class Purchaser
{
    static Purchaser _instance;
    public static Purchaser instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Purchaser();
            }
            return _instance;
        }
    }

    // In TestBuy's order, OnBuyOne..OnBuyEight.
    public static string[] productIds =
    {
        "com.wordbake.coins100",
        "com.wordbake.coins300",
        "com.wordbake.coins550",
        "com.wordbake.coins1300",
        "com.wordbake.coins2900",
        "com.wordbake.sales.coins200",
        "com.wordbake.sales.coins800",
        "com.wordbake.sales.coins1200"
    };

    // Product id and whether it was paid.
    public System.Action<string, bool> onFinishIAP;

    public void BuyProduct(int index)
    {
        BuyProductID(productIds[index]);
    }

    public void BuyProductID(string productId)
    {
        Store.Purchase(productId, OnPurchased);
    }

    void OnPurchased(string productId, bool result)
    {
        if (onFinishIAP != null)
        {
            onFinishIAP(productId, result);
        }
    }
}
