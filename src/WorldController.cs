/*
 * On start, shows an interstitial ad when PlayerData allows pop-up ads and no ad-free pack was
 * bought, then calls UpdateUI every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
public class WorldController : BaseController
{
	public RectTransform mainUI;
    public RectTransform scrollContent;
    public VerticalLayoutGroup contentLayoutGroup;
    public SnapScrollRect snapScroll;

    protected override void Start() {
		
		
			base.Start ();
			Debug.Log ("模式下翻展示banner");
			// IsBuyAds is set by the 1300 and 2900 coin packs in TestBuy.
			if(PlayerData.instance.IsPopupAd == true&&PlayerData.instance.IsBuyAds == false)
			{
				YunBuAdManager.Instance.ShowInterstitial("pause",false,null);
			}
       
        UpdateUI();
		
	}
	
	void Update ()
    {	
		
        UpdateUI ();
	}

    void UpdateUI() {
        
    }
}
