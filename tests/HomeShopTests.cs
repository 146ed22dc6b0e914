/*
 * Drives the home screen, shop, slot machine, reward panels and dialogs as a player would. Each
 * test builds or loads scenes through Host, clicks buttons by hierarchy path with Scene.Click, and
 * advances frames with Host.Step or Host.Run. It then checks the coin balance, which objects can
 * be found, and the flags on PlayerData, TaskManager and the other singletons. Each class inherits
 * GameTest, so each test begins as a fresh install. A step is taken after a scene load, because
 * the new scene only becomes active on a later frame. HomeScreenTests.Stage is the shared canvas
 * for the reward and dialog tests too.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Home screen (J1), back navigation (J2), coins (J3).
public class HomeScreenTests : GameTest
{
    /// <summary>
    /// Find gives null once the path no longer resolves, so a hidden or destroyed panel counts as
    /// not shown.
    /// </summary>
    static bool Shown(string path) { return GameObject.Find(path) != null; }

    // Sound and a canvas with a DialogController holding Win and Settings, as a game scene has.
    internal static Transform Stage(Dialog win = null, Dialog settings = null)
    {
        var sound = Scene.Make("Sound").AddComponent<Sound>();
        sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.buttonClips = new[] { new AudioClip() };
        var canvas = Scene.Make("Canvas");
        // Win fills the first slot of baseDialogs and Settings the second; DialogTests passes
        // other prefabs here, so DialogType.Win and DialogType.Settings open those instead.
        canvas.AddComponent<DialogController>().baseDialogs = new[] {
            Host.Prefab(win ?? HomeScene.SimpleDialog<Dialog>("Win", "Well done!")),
            Host.Prefab(settings ?? HomeScene.SimpleDialog<Dialog>("Settings", "Settings")) };
        return canvas.transform;
    }

    [Fact]
    public void HomeButtonsOpenPanelsDialogsAndScene1()
    {
        // One pass over the main panel: AboutUs opens and closes its panel, Settings opens the
        // Settings dialog, FiveStar pays 200 coins and removes itself, and Play switches scenes.
        LoadHome();
        Scene.Click("Canvas/Mainpanel/AboutUs");
        Assert.True(Shown("Canvas/AboutUsPanel"));
        Scene.Click("Canvas/AboutUsPanel/Close");
        Assert.False(Shown("Canvas/AboutUsPanel"));
        Scene.Click("Canvas/Mainpanel/Settings");
        Assert.True(Shown("Canvas/Settings(Clone)"));
        Scene.Click("Canvas/Mainpanel/FiveStar");
        Assert.Equal(200, CurrencyController.GetBalance());
        Assert.False(Shown("Canvas/Mainpanel/FiveStar"));
        Scene.Click("Canvas/Mainpanel/Play");
        // The SelectWorld load happens at the start of the next frame, so the active scene is
        // checked only after one step.
        Host.Step();
        Assert.Equal("SelectWorld", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void RateUsShowsBySwitchAndPaysOnlyOnce()
    {
        // With the ad switches off, Home shows neither FiveStar nor AboutUs; the test then turns
        // them on and reloads Home before FiveStar can be clicked.
        YunBuAdManager.Instance.switchesOn = false;
        LoadHome();
        Assert.False(Shown("Canvas/Mainpanel/FiveStar"));
        Assert.False(Shown("Canvas/Mainpanel/AboutUs"));
        YunBuAdManager.Instance.switchesOn = true;
        Host.LoadScene(0);
        Host.Run(3f);
        Scene.Click("Canvas/Mainpanel/FiveStar");
        // After another reload the rating is remembered: AboutUs is back, FiveStar stays hidden,
        // and the balance is still 200, not 400.
        Host.LoadScene(0);
        Host.Run(3f);
        Assert.True(Shown("Canvas/Mainpanel/AboutUs"));
        Assert.False(Shown("Canvas/Mainpanel/FiveStar"));
        Assert.Equal(200, CurrencyController.GetBalance());
    }

    /// <summary>
    /// Level is scene 0 and Menu is scene 1; the back button names index 1 and, through useKeyCode,
    /// also answers the Escape key.
    /// </summary>
    static void LoadBackScene()
    {
        Host.AddScene("Level", () =>
        {
            var back = Scene.Button("Back", Stage(), "Back").gameObject.AddComponent<BackToScene>();
            back.sceneIndex = 1;
            back.useKeyCode = true;
        });
        Host.AddScene("Menu", () => { });
        Host.LoadScene(0);
        Host.Step();
    }

    [Fact]
    public void BackButtonLoadsTheSceneItNames()
    {
        LoadBackScene();
        Scene.Click("Canvas/Back");
        Host.Step();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void BackKeyIsIgnoredWhileADialogShows()
    {
        LoadBackScene();
        // While Win shows, Escape is queued and two frames pass; Level is still active, so no load
        // was started.
        DialogController.instance.ShowDialog(DialogType.Win, DialogShow.DONT_SHOW_IF_OTHERS_SHOWING);
        Input.keysDown.Add(KeyCode.Escape);
        Host.Step();
        Host.Step();
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        // Once the dialog is closed, the same key and two frames do reach Menu.
        Scene.Click("Canvas/Win(Clone)/Close");
        Input.keysDown.Add(KeyCode.Escape);
        Host.Step();
        Host.Step();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CoinsCreditShowAndCountUp()
    {
        LoadHome();
        var label = GameObject.Find("Canvas/Coins").GetComponent<Text>();
        Assert.Equal("0", label.text);
        // CreditBalance changes the balance at once, but the label counts up over frames. After
        // one step it shows something strictly between 0 and 50, and after two more seconds it
        // reads 50.
        CurrencyController.CreditBalance(50);
        Assert.Equal(50, CurrencyController.GetBalance());
        Host.Step();
        Assert.InRange(int.Parse(label.text), 1, 49);
        Host.Run(2f);
        Assert.Equal("50", label.text);

        // Finishing a RubyFly's move adds one coin (50 becomes 51), the label follows within half
        // a second, and the object is destroyed, which Unity's overloaded == reports as null.
        var ruby = new GameObject("Ruby").AddComponent<RubyFly>();
        ruby.OnMoveComplete();
        Host.Run(0.5f);
        Assert.Equal(51, CurrencyController.GetBalance());
        Assert.Equal("51", label.text);
        Assert.True(ruby == null);
        Assert.Empty(Host.errors);
    }
}

// Shop and purchases (J9).
public class ShopTests : GameTest
{
    static void OpenShop()
    {
        // One frame is stepped after the click before the shop's items are looked up.
        Scene.Click("Canvas/Mainpanel/Shop");
        Host.Step();
    }

    [Fact]
    public void BuyingCoinsPaysOnlyWhenPaid()
    {
        LoadHome();
        OpenShop();
        // While the store answers unpaid, the purchase pays nothing and IsHasBuy stays false.
        Scene.Click("Canvas/Shop(Clone)/Coins300");
        Assert.Equal(0, CurrencyController.GetBalance());
        Assert.False(ShopDialog.instance.IsHasBuy);
        Store.AnswerPaidInTest(true);
        Scene.Click("Canvas/Shop(Clone)/Coins300");
        Assert.Equal(300, CurrencyController.GetBalance());
        Assert.True(ShopDialog.instance.IsHasBuy);
        // Calling OnBuyProduct(1) directly pays the same 300-coin product again, taking the
        // balance from 300 to 600.
        GameObject.Find("Canvas/Shop(Clone)").GetComponent<ShopDialog>().OnBuyProduct(1);
        Assert.Equal(600, CurrencyController.GetBalance());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ClosingTheShopOffersTheGiftOnceUnlessPendingOrBought()
    {
        LoadHome();
        PlayerData.instance.FirstGoShop = true;
        OpenShop();
        // First round: with TaskManager's gift flags as a fresh install leaves them, closing
        // offers no gift and FirstGoShop stays set.
        Scene.Click("Canvas/Shop(Clone)/Close");
        Assert.False(TaskManager.instance.IsNomOneGift);
        Assert.True(PlayerData.instance.FirstGoShop);

        // Second round: IsNoviceGift is cleared but Coins100 is bought during the visit, so
        // closing still offers nothing, yet FirstGoShop is spent.
        TaskManager.instance.IsNoviceGift = false;
        Store.AnswerPaidInTest(true);
        Host.Step();
        OpenShop();
        Scene.Click("Canvas/Shop(Clone)/Coins100");
        Scene.Click("Canvas/Shop(Clone)/Close");
        Assert.False(TaskManager.instance.IsNomOneGift);
        Assert.False(PlayerData.instance.FirstGoShop);

        // Third round: a first visit again with no purchase recorded, so closing sets IsNomOneGift
        // and IsShow and clears FirstGoShop.
        PlayerData.instance.FirstGoShop = true;
        ShopDialog.instance.IsHasBuy = false;
        Host.Step();
        OpenShop();
        Scene.Click("Canvas/Shop(Clone)/Close");
        Assert.True(TaskManager.instance.IsNomOneGift);
        Assert.True(ShopDialog.instance.IsShow);
        Assert.False(PlayerData.instance.FirstGoShop);

        // Fourth round: once IsBuyOneGift is set, closing moves on to IsNomTwoGift instead of
        // IsNomOneGift.
        TaskManager.instance.IsNomOneGift = false;
        TaskManager.instance.IsBuyOneGift = true;
        PlayerData.instance.FirstGoShop = true;
        Host.Step();
        OpenShop();
        Scene.Click("Canvas/Shop(Clone)/Close");
        Assert.False(TaskManager.instance.IsNomOneGift);
        Assert.True(TaskManager.instance.IsNomTwoGift);
    }

    [Fact]
    public void NoAdsItemsHideOnceAdsAreBought()
    {
        LoadHome();
        OpenShop();
        Assert.True(GameObject.Find("Canvas/Shop(Clone)/Coins2900") != null);
        Store.AnswerPaidInTest(true);
        // Buying Coins1300 pays 1300, and one frame later both Coins1300 and Coins2900 are gone
        // while Coins300 remains.
        Scene.Click("Canvas/Shop(Clone)/Coins1300");
        Host.Step();
        Assert.Equal(1300, CurrencyController.GetBalance());
        Assert.Null(GameObject.Find("Canvas/Shop(Clone)/Coins1300"));
        Assert.Null(GameObject.Find("Canvas/Shop(Clone)/Coins2900"));
        Assert.True(GameObject.Find("Canvas/Shop(Clone)/Coins300") != null);
    }
}

// Slot machine (J10).
public class SlotMachineTests : GameTest
{
    const string Slot = "Canvas/SlotMachine(Clone)";
    /// <summary>
    /// Ten normalized scroll positions, from 0 to 1, at which a reel rests on a whole digit.
    /// </summary>
    static readonly float[] Stops = { 0, .113f, .223f, .333f, .445f, .560f, .669f, .780f, .89f, 1 };

    /// <summary>
    /// Finds the stop within 0.01 of the reel's position and counts from the top. For example,
    /// position 1 is index 9 and reads 0, and .223 is index 2 and reads 7. A position near no stop
    /// makes FindIndex give -1, so the result is 10.
    /// </summary>
    static int Digit(ScrollRect reel)
    {
        return 9 - Array.FindIndex(Stops, s => Math.Abs(s - reel.verticalNormalizedPosition) < 0.01f);
    }

    // Starts the fresh slot dialog, re-seeding the draw each frame until the prize is drawn.
    static TestScroll Spin(int seed)
    {
        // One step lets the freshly opened dialog set itself up before Start is clicked.
        Host.Step();
        Scene.Click(Slot + "/Start");
        // Runs at most 150 frames and stops once OK appears. Re-seeding before every frame makes
        // the prize draw give the same result on whichever frame it happens.
        for (int f = 0; f < 150 && GameObject.Find(Slot + "/OK") == null; f++)
        {
            UnityEngine.Random.InitState(seed);
            Host.Step();
        }
        return GameObject.Find(Slot).GetComponent<TestScroll>();
    }

    [Fact]
    public void SpinStopsTheReelsOnThePrizeAndOkPaysIt()
    {
        LoadHome();
        Scene.Click("Canvas/Mainpanel/Slot");
        var slot = Spin(1);
        Assert.Null(GameObject.Find(Slot + "/Start"));
        // Waits 1.5 seconds so the reels settle on their stops before they are read.
        Host.Run(1.5f);
        // Reels one, two and three are hundreds, tens and units, so digits 1, 2 and 5 read as 125,
        // which must equal what OK pays.
        int shown = 100 * Digit(slot.MyScrollOne) + 10 * Digit(slot.MyScrollTwo) + Digit(slot.MyScrollThree);
        Scene.Click(Slot + "/OK");
        Host.Step();
        Assert.Equal(shown, CurrencyController.GetBalance());
        Assert.True(shown > 0);
        Assert.Null(GameObject.Find(Slot));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PrizeTierFollowsTheWeightedDraw()
    {
        LoadHome();
        // Seeds whose first Random.Range(0, 10000) is the draw noted, with the lowest prize of its tier.
        var cases = new[] { (7999, 8788, 10), (8000, 11196, 50), (9949, 6411, 50), (9950, 7615, 100), (9973, 5274, 100),
            (9974, 6478, 200), (9985, 10915, 200), (9986, 12119, 400), (9994, 11740, 400), (9995, 525, 600),
            (9998, 5341, 600), (9999, 6545, 900) };
        // Lower bounds of the prize tiers in order. A case with lower bound low must pay below the
        // next bound; for example, a draw of 9950 (tier 100) must pay 100 to 199. The cases sit on
        // both sides of each tier edge.
        int[] tiers = { 10, 50, 100, 200, 400, 600, 900, 1000 };
        foreach (var (draw, seed, low) in cases)
        {
            // The scene is not reloaded between cases, so prizes pile up and each one is measured
            // as a difference.
            int before = CurrencyController.GetBalance();
            Scene.Click("Canvas/Mainpanel/Slot");
            Spin(seed);
            Scene.Click(Slot + "/OK");
            Host.Step();
            int prize = CurrencyController.GetBalance() - before;
            Assert.True(prize >= low && prize < tiers[Array.IndexOf(tiers, low) + 1], draw + " paid " + prize);
        }
    }

    [Fact]
    public void CloseInHomePaysARolledPrizeOrMarksTheSlotPending()
    {
        LoadHome();
        Scene.Click("Canvas/Mainpanel/Slot");
        Host.Step();
        // Closing before any spin pays nothing and sets IsSlot, leaving the slot pending.
        Scene.Click(Slot + "/Close");
        Host.Step();
        Assert.Null(GameObject.Find(Slot));
        Assert.True(FirstSceneController.instance.IsSlot);
        Assert.Equal(0, CurrencyController.GetBalance());

        Scene.Click("Canvas/Mainpanel/Slot");
        // After a spin, closing without OK still pays the rolled prize and clears IsSlot.
        Spin(2);
        Scene.Click(Slot + "/Close");
        Host.Step();
        Assert.Null(GameObject.Find(Slot));
        Assert.False(FirstSceneController.instance.IsSlot);
        Assert.True(CurrencyController.GetBalance() > 0);
    }

    [Fact]
    public void Level11OffersASecondSpinThatEndsWithTheWinDialog()
    {
        LoadHome();
        // At level 11, OK pays the first prize but keeps the dialog open, with Again in place of
        // OK.
        Prefs.currentLevel = 11;
        Scene.Click("Canvas/Mainpanel/Slot");
        Spin(3);
        Scene.Click(Slot + "/OK");
        Host.Step();
        int first = CurrencyController.GetBalance();
        Assert.True(first > 0);
        Assert.Null(GameObject.Find(Slot + "/OK"));
        // Again brings Start back. The second spin's OK closes the slot, opens Win and pays on top
        // of the first prize.
        Scene.Click(Slot + "/Again");
        Host.Step();
        Assert.True(GameObject.Find(Slot + "/Start") != null);
        Spin(4);
        Scene.Click(Slot + "/OK");
        Host.Step();
        Assert.Null(GameObject.Find(Slot));
        Assert.True(GameObject.Find("Canvas/Win(Clone)") != null);
        Assert.True(CurrencyController.GetBalance() > first);

        // At level 17, closing after OK declines the second spin: the prize is not paid twice.
        Prefs.currentLevel = 17;
        Scene.Click("Canvas/Win(Clone)/Close");
        Host.Step();
        Scene.Click("Canvas/Mainpanel/Slot");
        Spin(5);
        // The balance is read after the spin and before OK, so paid - before is this spin's prize
        // alone.
        int before = CurrencyController.GetBalance();
        Scene.Click(Slot + "/OK");
        Host.Step();
        int paid = CurrencyController.GetBalance();
        Assert.True(paid > before && GameObject.Find(Slot + "/Again") != null);
        Scene.Click(Slot + "/Close");
        Host.Step();
        Assert.Null(GameObject.Find(Slot));
        Assert.Equal(paid, CurrencyController.GetBalance());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void RollGoldStopsEachReelOnADigitAfterItsRunTime()
    {
        RollGold roll = null;
        Host.Build(() =>
        {
            roll = Scene.Make("Roll").AddComponent<RollGold>();
            roll.slotOneObj = Scene.Make("One", roll.transform);
            roll.slotTwoObj = Scene.Make("Two", roll.transform);
            roll.slotTreObj = Scene.Make("Three", roll.transform);
        });
        // Text starts the three reels turning.
        roll.Text();
        Func<GameObject, float> angle = reel => reel.transform.rotation.eulerAngles.x;
        // After 3.5 seconds reel one has left angle 0, while reel two is still turning: it is past
        // 345 degrees and still grows over the next frame.
        Host.Run(3.5f);
        Assert.NotEqual(0f, angle(roll.slotOneObj));
        float two = angle(roll.slotTwoObj);
        Host.Step();
        Assert.True(two > 345 && angle(roll.slotTwoObj) > two, "reel two turns during its run: " + two);
        Host.Run(2f);
        foreach (var reel in new[] { roll.slotOneObj, roll.slotTwoObj, roll.slotTreObj })
        {
            // A stopped reel must rest at 705 + 45·d degrees for a whole digit d from 0 to 9; for
            // example, an angle of 795 reads as d = 2.
            float digit = (angle(reel) - 705) / 45;
            Assert.True(digit >= 0 && digit <= 9 && digit == (int)digit, reel.name + " at " + angle(reel));
        }
        Assert.Empty(Host.errors);
    }
}

// Rewarded coins (J11), free coins (J12), rate-us panel (J13).
public class RewardTests : GameTest
{
    /// <summary>
    /// Builds a RewardedVideoDialog with every button the tests click. Only Close, CloseLevel and
    /// CloseGift get a handler from this builder; CloseDialog and CloseDialogScene get none here.
    /// </summary>
    static RewardedVideoDialog Rewarded(Transform canvas)
    {
        var d = Scene.Make("Rewarded", canvas).AddComponent<RewardedVideoDialog>();
        d.amountText = Scene.Label("Amount", d.transform, "");
        d.messageText = Scene.Label("Message", d.transform, "");
        var content = Scene.Make("Content", d.transform).transform;
        Scene.Button("CloseDialog", content, "Collect");
        Scene.Button("CloseDialogScene", content, "Skip");
        Scene.Button("Close", content, "Collect", d.RewardeClose);
        Scene.Button("CloseLevel", content, "Collect 90", d.LevelClose);
        Scene.Button("CloseGift", content, "Collect 20", d.GiftClose);
        return d;
    }

    /// <summary>
    /// Adds the scene only the first time its name is seen. Later calls reload it with the builder
    /// from that first call, and any builder passed later for the same name is ignored.
    /// </summary>
    static void Load(string scene, Action<Transform> build)
    {
        if (Host.SceneIndex(scene) < 0) Host.AddScene(scene, () => build(HomeScreenTests.Stage()));
        Host.LoadScene(Host.SceneIndex(scene));
        Host.Step();
    }

    static bool Shown(string path) { return GameObject.Find(path) != null; }

    [Fact]
    public void RewardedDialogOnLevel11Pays45AndShowsTheWin()
    {
        Prefs.currentLevel = 11;
        Load("Game", c => Rewarded(c));
        // At level 11 the dialog shows 45, offers CloseLevel and hides Close.
        Assert.Equal("45", GameObject.Find("Canvas/Rewarded/Amount").GetComponent<Text>().text);
        Assert.True(Shown("Canvas/Rewarded/Content/CloseLevel"));
        Assert.False(Shown("Canvas/Rewarded/Content/Close"));
        Scene.Click("Canvas/Rewarded/Content/CloseDialog");
        Host.Step();
        // CloseDialog pays the 45 shown, and after a frame the dialog is gone and Win is up.
        Assert.Equal(45, CurrencyController.GetBalance());
        Assert.False(Shown("Canvas/Rewarded"));
        Assert.True(Shown("Canvas/Win(Clone)"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void RewardedVariantsByLevelSceneAndBoughtAds()
    {
        Load("SelectWorld", c => Rewarded(c));
        // On SelectWorld the amount reads 25 and CloseDialogScene is offered. CloseGift pays 20,
        // not the 25 shown, and leaves IsDayRewarded false.
        Assert.Equal("25", GameObject.Find("Canvas/Rewarded/Amount").GetComponent<Text>().text);
        Assert.True(Shown("Canvas/Rewarded/Content/CloseDialogScene"));
        Scene.Click("Canvas/Rewarded/Content/CloseGift");
        Assert.Equal(20, CurrencyController.GetBalance());
        Assert.False(PlayerData.instance.IsDayRewarded);

        Prefs.currentWorld = 3;
        Prefs.currentLevel = 17;
        // World 3, level 17: CloseDialogScene is hidden and CloseLevel adds 90 (20 becomes 110)
        // and opens Win.
        Load("Game", c => Rewarded(c));
        Assert.False(Shown("Canvas/Rewarded/Content/CloseDialogScene"));
        Scene.Click("Canvas/Rewarded/Content/CloseLevel");
        Assert.Equal(110, CurrencyController.GetBalance());
        Assert.True(Shown("Canvas/Win(Clone)"));

        // Once ads are bought, CloseLevel is hidden and Close adds 45 (110 becomes 155).
        PlayerData.instance.IsBuyAds = true;
        Load("Game", c => Rewarded(c));
        Assert.False(Shown("Canvas/Rewarded/Content/CloseLevel"));
        Scene.Click("Canvas/Rewarded/Content/Close");
        Assert.Equal(155, CurrencyController.GetBalance());
        Assert.Empty(Host.errors);
    }

    static void FreeCoinsDialog(Transform canvas)
    {
        var content = Scene.Make("Content", Scene.Make("FreeCoins", canvas).AddComponent<FreeRewardedVideoDialog>().transform).transform;
        Scene.Button("Close", content, "Watch");
        Scene.Button("btnClose", content, "Close");
    }

    [Fact]
    public void FreeCoinsVideoPays200AndCloses()
    {
        Load("Game", FreeCoinsDialog);
        // Close, labelled Watch, pays 200, and the dialog is gone after one frame.
        Scene.Click("Canvas/FreeCoins/Content/Close");
        Host.Step();
        Assert.Equal(200, CurrencyController.GetBalance());
        Assert.False(Shown("Canvas/FreeCoins"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void FreeCoinsButtonShowsFreeOrTheCooldown()
    {
        FreeRewarded free = null;
        Load("Game", c =>
        {
            free = Scene.Make("Free", c).AddComponent<FreeRewarded>();
            // Free and RewardedButton are the same button object, and both labels are its
            // children.
            free.Free = free.RewardedButton = Scene.Button("Button", free.transform, "").gameObject;
            free.TimeText = Scene.Label("Time", free.Free.transform, "");
            free.FreeText = Scene.Label("FreeText", free.Free.transform, "Free");
        });
        // On a fresh install the Free label shows, the time is hidden and the button is enabled.
        Host.Step();
        Assert.True(free.FreeText.gameObject.activeSelf);
        Assert.False(free.TimeText.gameObject.activeSelf);
        Assert.True(free.Free.GetComponent<Button>().enabled);

        PlayerData.instance.IsDayRewarded = false;
        // With a cooldown ending 15 minutes ahead, after 1.5 seconds the button is disabled and
        // TimeText reads two-digit minutes and seconds, such as 14 : 59, with minutes of 14 or 15.
        FreeRewarded.instance.FreeTimeCount = DateTime.UtcNow.AddMinutes(15);
        Host.Run(1.5f);
        Assert.False(free.FreeText.gameObject.activeSelf);
        Assert.False(free.Free.GetComponent<Button>().enabled);
        var m = Regex.Match(free.TimeText.text, @"^(\d\d) : \d\d$");
        Assert.True(m.Success, free.TimeText.text);
        Assert.InRange(int.Parse(m.Groups[1].Value), 14, 15);

        // A cooldown that ended an hour ago turns Free back on within two frames and sets
        // IsDayRewarded.
        FreeRewarded.instance.FreeTimeCount = DateTime.UtcNow.AddMinutes(-60);
        Host.Step();
        Host.Step();
        Assert.True(free.FreeText.gameObject.activeSelf);
        Assert.True(PlayerData.instance.IsDayRewarded);
        Assert.Empty(Host.errors);
    }

    static void RankUsPanel(Transform canvas)
    {
        var rank = Scene.Make("RankUs", canvas).AddComponent<RankUs>();
        // NoviceGift is an inactive sibling of the panel, so Shown finds it only once something
        // activates it.
        rank.NoviceGift = Scene.Make("NoviceGift", canvas, false);
        Scene.Button("Rate", rank.transform, "Rate", rank.RateStore);
        Scene.Button("Close", rank.transform, "Later", rank.Close);
    }

    [Fact]
    public void RatingHidesThePanelAndShowsTheWin()
    {
        Load("Game", RankUsPanel);
        // Rate hides the panel, opens Win, and sets IsRankUsCount and IsThirtyRank.
        Scene.Click("Canvas/RankUs/Rate");
        Assert.False(Shown("Canvas/RankUs"));
        Assert.True(Shown("Canvas/Win(Clone)"));
        Assert.True(TaskManager.instance.IsRankUsCount);
        Assert.True(TaskManager.instance.IsThirtyRank);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void RateUsOnWorld0Sub1Level3LeadsToTheNoviceGift()
    {
        // World 0, sub-world 1, level 3 with BackWin set and IsFailNewTask clear: Rate still leads
        // to Win, not to the gift.
        Prefs.currentSubWorld = 1;
        Prefs.currentLevel = 3;
        TaskManager.instance.BackWin = true;
        TaskManager.instance.IsFailNewTask = false;
        Load("Game", RankUsPanel);
        Scene.Click("Canvas/RankUs/Rate");
        Assert.False(Shown("Canvas/NoviceGift"));
        Assert.True(Shown("Canvas/Win(Clone)"));

        Scene.Click("Canvas/Win(Clone)/Close");
        Host.Step();
        // Transform.Find on the canvas is used because the panel is inactive after rating, so
        // GameObject.Find would not reach it.
        GameObject.Find("Canvas").transform.Find("RankUs").gameObject.SetActive(true);
        // Pressing Later instead shows NoviceGift, opens no Win and sets IsFifteenRank.
        Scene.Click("Canvas/RankUs/Close");
        Assert.True(Shown("Canvas/NoviceGift"));
        Assert.False(Shown("Canvas/Win(Clone)"));
        Assert.True(TaskManager.instance.IsFifteenRank);

        // With IsFailNewTask set, Rate itself leads to the gift on a fresh load.
        TaskManager.instance.IsFailNewTask = true;
        Load("Game", RankUsPanel);
        Scene.Click("Canvas/RankUs/Rate");
        Assert.True(Shown("Canvas/NoviceGift"));
        Assert.False(Shown("Canvas/Win(Clone)"));
    }
}

// Dialogs (J16).
public class DialogTests : GameTest
{
    /// <summary>
    /// Kept from the scene builder so tests can check whether the overlay image is enabled.
    /// </summary>
    static Image overlay;

    static void Load(Dialog win = null, Dialog settings = null)
    {
        Host.AddScene("Game", () =>
        {
            var canvas = HomeScreenTests.Stage(win, settings);
            // The overlay image starts disabled; showing a dialog enables it and closing the last
            // one disables it again.
            overlay = Scene.Make("DialogOverlay", canvas).AddComponent<Image>();
            overlay.enabled = false;
            overlay.gameObject.AddComponent<DialogOverlay>();
        });
        Host.LoadScene(0);
        Host.Step();
    }

    [Fact]
    public void DialogsShowReplaceRefuseAndCloseWithTheOverlay()
    {
        Load();
        var dialogs = DialogController.instance;
        dialogs.ShowDialog(DialogType.Win, DialogShow.DONT_SHOW_IF_OTHERS_SHOWING);
        Assert.True(GameObject.Find("Canvas/Win(Clone)") != null);
        Assert.True(overlay.enabled);
        // With Win showing, DONT_SHOW_IF_OTHERS_SHOWING refuses Settings, while REPLACE_CURRENT
        // swaps Win out after one frame.
        dialogs.ShowDialog(DialogType.Settings, DialogShow.DONT_SHOW_IF_OTHERS_SHOWING);
        Assert.Null(GameObject.Find("Canvas/Settings(Clone)"));
        dialogs.ShowDialog(DialogType.Settings, DialogShow.REPLACE_CURRENT);
        Host.Step();
        Assert.Null(GameObject.Find("Canvas/Win(Clone)"));
        Assert.True(GameObject.Find("Canvas/Settings(Clone)") != null);
        Assert.True(overlay.enabled);
        Scene.Click("Canvas/Settings(Clone)/Close");
        Host.Step();
        Assert.Null(GameObject.Find("Canvas/Settings(Clone)"));
        Assert.False(dialogs.IsDialogShowing());
        Assert.False(overlay.enabled);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void OkYesNoRunTheirCallbackThenCloseAndQuitYesQuits()
    {
        // Ok fills the Win slot and Quit the Settings slot, so DialogType.Win opens Ok and
        // DialogType.Settings opens Quit.
        Load(HomeScene.SimpleDialog<OkDialog>("Ok", "Done"), HomeScene.SimpleDialog<QuitGameDialog>("Quit", "Quit?"));
        var dialogs = DialogController.instance;
        bool openInCallback = false, no = false;
        dialogs.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
        var ok = GameObject.Find("Canvas/Ok(Clone)").GetComponent<OkDialog>();
        // The callback records that the dialog still counts as showing while it runs; the dialog
        // is closed only afterwards.
        ok.onOkClick = () => openInCallback = dialogs.IsDialogShowing();
        ok.OnOkClick();
        Assert.True(openInCallback);
        Assert.False(dialogs.IsDialogShowing());

        dialogs.ShowDialog(DialogType.Settings, DialogShow.REPLACE_CURRENT);
        Host.Step();
        var quit = GameObject.Find("Canvas/Quit(Clone)").GetComponent<QuitGameDialog>();
        quit.onNoClick = () => no = true;
        // No runs its callback and closes the dialog without quitting.
        quit.OnNoClick();
        Assert.True(no);
        Assert.False(Application.isQuitting);
        Assert.False(dialogs.IsDialogShowing());

        dialogs.ShowDialog(DialogType.Settings, DialogShow.REPLACE_CURRENT);
        Host.Step();
        // Yes quits the application and closes the dialog.
        GameObject.Find("Canvas/Quit(Clone)").GetComponent<QuitGameDialog>().OnYesClick();
        Assert.True(Application.isQuitting);
        Assert.False(dialogs.IsDialogShowing());
        Assert.Empty(Host.errors);
    }
}
