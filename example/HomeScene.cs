/*
 * Builds the Home scene in code. It makes a Sound object, a camera with a 720 by 1280 virtual
 * size, and a canvas. The canvas holds the splash panel, the main and about-us panels (both made
 * inactive), the coin label, a disabled overlay image and the DialogController. Button clicks are
 * wired straight to methods of HomeController, FirstSceneController, DialogController.instance,
 * TestBuy and TestScroll. The dialogs are built as separate root objects by SimpleDialog, Shop and
 * SlotMachine, then passed through Host.Prefab into baseDialogs in DialogType order.
 */
using UnityEngine;
using UnityEngine.UI;

// The Home scene as Unity would load it: camera, sound, the canvas with splash, main and about-us
// panels, the coin label, the dialog overlay and the dialog controller with its dialog prefabs.
public static class HomeScene
{
    public static void Build()
    {
        var sound = Scene.Make("Sound").AddComponent<Sound>();
        sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
        // Sound.PlayButton indexes this array by Sound.Button, so the single clip serves
        // Button.Default at index 0.
        sound.buttonClips = new[] { new AudioClip { name = "button" } };

        var camera = Scene.Make("Main Camera");
        camera.AddComponent<Camera>();
        var uiCamera = camera.AddComponent<UICamera>();
        uiCamera.virtualWidth = 720;
        uiCamera.virtualHeight = 1280;

        var canvas = Scene.Make("Canvas");
        canvas.AddComponent<Canvas>();
        var home = Scene.Make("HomeController").AddComponent<HomeController>();
        var first = canvas.AddComponent<FirstSceneController>();

        first.SplashPanel = Scene.Make("SplashPanel", canvas.transform);
        Scene.Label("Title", first.SplashPanel.transform, "Loading...");

        // Created inactive, so GameObject.Find cannot reach its buttons, and Scene.Click reports
        // paths such as Canvas/Mainpanel/Play as not on screen until something activates the
        // panel.
        first.Mainpanel = Scene.Make("Mainpanel", canvas.transform, false);
        Transform main = first.Mainpanel.transform;
        Scene.Button("Play", main, "Play", () => home.OnClick(0));
        Scene.Button("Settings", main, "Settings", () => home.OnClick(1));
        // DialogController.instance is read at click time, after the controller's Awake has set
        // it. With DONT_SHOW_IF_OTHERS_SHOWING, a click while any dialog is open does nothing.
        Scene.Button("Slot", main, "Lucky spin", () => DialogController.instance.ShowDialog(DialogType.SlotMachine, DialogShow.DONT_SHOW_IF_OTHERS_SHOWING));
        Scene.Button("Shop", main, "Shop", () => DialogController.instance.ShowDialog(DialogType.Shop, DialogShow.DONT_SHOW_IF_OTHERS_SHOWING));
        first._btnAboutUs = Scene.Button("AboutUs", main, "About us", first.OpenAboutUsPanel);
        first._btnFiveStar = Scene.Button("FiveStar", main, "Rate us", first.GoToMarket);

        first.AboutUsPanel = Scene.Make("AboutUsPanel", canvas.transform, false);
        Scene.Label("Text", first.AboutUsPanel.transform, "A word game.");
        Scene.Button("Close", first.AboutUsPanel.transform, "Close", first.CloseAboutUsPanel);

        // The label starts with empty text and is handed to CurrencyBallance through its lable
        // field.
        var coins = Scene.Label("Coins", canvas.transform, "");
        coins.gameObject.AddComponent<CurrencyBallance>().lable = coins;

        var overlay = Scene.Make("DialogOverlay", canvas.transform).AddComponent<Image>();
        overlay.enabled = false;
        overlay.gameObject.AddComponent<DialogOverlay>();

        var dialogs = canvas.AddComponent<DialogController>();
        // Array order must follow DialogType (Win, Settings, Shop, SlotMachine), since ShowDialog
        // indexes baseDialogs by (int)type. Win and Settings are plain Dialogs with only a message
        // and a Close button.
        dialogs.baseDialogs = new Dialog[] { Host.Prefab(SimpleDialog<Dialog>("Win", "Well done!")), Host.Prefab(SimpleDialog<Dialog>("Settings", "Settings")),
            Host.Prefab(Shop()), Host.Prefab(SlotMachine()) };
    }

    /// <summary>
    /// Adds T to a new active root object with a Message label and a Close button. dialog.Close is
    /// virtual, so the button runs T's override.
    /// </summary>
    public static T SimpleDialog<T>(string name, string message) where T : Dialog
    {
        var dialog = Scene.Make(name).AddComponent<T>();
        Scene.Label("Message", dialog.transform, message);
        Scene.Button("Close", dialog.transform, "Close", dialog.Close);
        return dialog;
    }

    static Dialog Shop()
    {
        var shop = SimpleDialog<ShopDialog>("Shop", "Shop");
        var buy = shop.gameObject.AddComponent<TestBuy>();
        shop.Bg = Scene.Make("Bg", shop.transform).AddComponent<Image>();
        Scene.Button("Coins100", shop.transform, "100 coins", buy.OnBuyOne);
        Scene.Button("Coins300", shop.transform, "300 coins", buy.OnBuyTwo);
        Scene.Button("Coins550", shop.transform, "550 coins", buy.OnBuyThree);
        // Only the two no-ads buttons keep their Images on the dialog, as NoAdsOne and NoAdsTwo;
        // the other three buttons are just wired to TestBuy.
        shop.NoAdsOne = Scene.Button("Coins1300", shop.transform, "1300 coins, no ads", buy.OnBuyFour).GetComponent<Image>();
        shop.NoAdsTwo = Scene.Button("Coins2900", shop.transform, "2900 coins, no ads", buy.OnBuyFive).GetComponent<Image>();
        return shop;
    }

    /// <summary>
    /// The three reels and all four buttons are handed to a TestScroll on the same object, and the
    /// buttons call TestScroll methods rather than the dialog's.
    /// </summary>
    static Dialog SlotMachine()
    {
        var slot = Scene.Make("SlotMachine");
        var dialog = slot.AddComponent<SlotMachineDialog>();
        var scroll = slot.AddComponent<TestScroll>();
        scroll.MyScrollOne = Reel("Reel1", slot.transform);
        scroll.MyScrollTwo = Reel("Reel2", slot.transform);
        scroll.MyScrollThree = Reel("Reel3", slot.transform);
        scroll.EffectGlod = Scene.Make("Effect", slot.transform);
        scroll.Gold = Scene.Make("Gold", slot.transform).AddComponent<Image>();
        scroll.GoldOne = Scene.Make("GoldOne", scroll.Gold.transform).AddComponent<Image>();
        scroll.GoldTwo = Scene.Make("GoldTwo", scroll.Gold.transform).AddComponent<Image>();
        scroll.StartButton = Scene.Button("Start", slot.transform, "Spin", scroll.StartSlotMachine);
        scroll.OkButton = Scene.Button("OK", slot.transform, "Collect", scroll.OnClickOk);
        scroll.CloseButton = Scene.Button("Close", slot.transform, "Close", scroll.OnClickClose);
        scroll.AgaginButton = Scene.Button("Again", slot.transform, "Spin again", scroll.OnClickAgain);
        return dialog;
    }

    static ScrollRect Reel(string name, Transform parent)
    {
        var reel = Scene.Make(name, parent).AddComponent<ScrollRect>();
        reel.verticalScrollbar = Scene.Make("Scrollbar", reel.transform).AddComponent<Scrollbar>();
        return reel;
    }
}
