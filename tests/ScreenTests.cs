/*
 * Tests drive Unity components through the Host harness: objects are built inside Host.Build,
 * frames are advanced with Step or simulated seconds with Run, and then active flags, sizes,
 * positions, colors and texts are asserted. Most tests end by asserting that Host.errors is empty,
 * so an exception logged during any frame fails the test. The classes cover tutorial guides, a
 * once-per-interval day action, friend avatars placed on a level map, an interstitial shown on
 * scene entry, letterbox bars and camera helpers, and small level-screen widgets. Shared static
 * state such as Prefs, PlayerPrefs, Screen size and the friend avatar cache is set before
 * building, and classes that change it reset it in a constructor or Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : GameTest
{
    /// <summary>
    /// Objects are inactive unless asked otherwise, so every guide and finger starts hidden and
    /// only the controller under test can turn it on.
    /// </summary>
    static Image Img(string name, Transform parent, bool active = false) { return Scene.Make(name, parent, active).AddComponent<Image>(); }

    /// <summary>
    /// Builds a full tutorial canvas for one world and level. Errors are checked before Host.Reset,
    /// so a failure from an earlier build in the same test is reported here and not lost. Prefs are
    /// written before Build so the controller sees them when it starts, and the single Step lets
    /// start-up logic run before the caller asserts.
    /// </summary>
    static NewGuidelinesController Tutorial(int world, int level)
    {
        Assert.Empty(Host.errors);
        Host.Reset();
        Prefs.currentWorld = world; Prefs.currentSubWorld = 0; Prefs.currentLevel = level;
        NewGuidelinesController g = null;
        Host.Build(() =>
        {
            var canvas = Scene.Make("Canvas").transform;
            g = canvas.gameObject.AddComponent<NewGuidelinesController>();
            g.BlackImage = Img("Black", canvas);
            g.FirstGuide = Img("FirstGuide", canvas);
            // Placeholder prompt text; the first-level test expects the controller to rewrite it
            // to mention 'THE' after the first swipe.
            Scene.Label("Text", g.FirstGuide.transform, "Swipe 'HE'");
            g.SecondGuide = Img("SecondGuide", canvas);
            g.ThirdGuide = Img("ThirdGuide", canvas);
            g.Extraword = Scene.Button("Extraword", canvas, "Extra");
            g.Shuffle = Scene.Button("Shuffle", canvas, "Shuffle");
            g.Hint = Scene.Button("Hint", canvas, "Hint");
            g.pan = Scene.Make("Pan", canvas);
            g.text1 = Scene.Label("Word", g.pan.transform, "");
            g.LineDrawer = Scene.Make("LineDrawer", canvas);
            g.Finger1 = Img("Finger1", canvas); g.Finger2 = Img("Finger2", canvas);
            g.Finger3 = Img("Finger3", canvas); g.Finger4 = Img("Finger4", canvas);
            // The reward panel and its Content/Icon/Amount, Content/Message and Content/Close
            // children are looked up by path in the third-level test, which expects the
            // placeholders "20", "Free coins" and "Claim" to be replaced.
            g.Rewarded = Scene.Make("Rewarded", canvas, false);
            var content = Scene.Make("Content", g.Rewarded.transform).transform;
            Scene.Label("Amount", Scene.Make("Icon", content).transform, "20");
            Scene.Label("Message", content, "Free coins");
            Scene.Button("Close", content, "Claim");
            g.wordRegion = Scene.Make("WordRegion", canvas);
            g.wordRegions = Scene.Make("WordRegions", g.wordRegion.transform);
            // SceneEffect is the only image created active.
            g.SceneEffect = Img("SceneEffect", canvas, true);
        });
        Host.Step();
        return g;
    }

    /// <summary>
    /// activeSelf ignores parents, so an object counts as on even if something above it is hidden.
    /// </summary>
    static bool On(Component c) { return c.gameObject.activeSelf; }
    static bool On(GameObject g) { return g.activeSelf; }
    /// <summary>
    /// A missing path makes Find return null and the GetComponent call throw, failing the test.
    /// </summary>
    static string Text(GameObject root, string path) { return root.transform.Find(path).GetComponent<Text>().text; }

    [Fact]
    public void FirstLevelGuidesTheSwipeOfHeThenThe()
    {
        // World 0, level 0 starts the first guide: overlay, guide panel and first finger shown,
        // and all three helper buttons hidden.
        var g = Tutorial(0, 0);
        Assert.True(On(g.BlackImage) && On(g.FirstGuide) && On(g.Finger1));
        Assert.False(On(g.Hint) || On(g.Shuffle) || On(g.Extraword));

        // A swipe is simulated by writing the formed word and then releasing mouse button 0; the
        // controller reacts on release, then switches the finger and prompt to the second word.
        g.text1.text = "HE";
        Input.mouseButtonsUp.Add(0);
        Host.Step();
        Assert.False(On(g.Finger1));
        Assert.True(On(g.Finger4));
        Assert.Contains("'THE'", Text(g.FirstGuide.gameObject, "Text"));

        // Only the word changes here with no release, so the guide must stay up.
        g.text1.text = "THE";
        Host.Step();
        Assert.True(On(g.FirstGuide));
        Input.mouseButtonsUp.Add(0);
        // Half a second lets any delayed close finish before checking that every tutorial layer is
        // gone.
        Host.Run(0.5f);
        Assert.False(On(g.FirstGuide) || On(g.BlackImage) || On(g.Finger4));
        // After the guide closes, wordRegions must sit directly under wordRegion.
        Assert.Same(g.wordRegion.transform, g.wordRegions.transform.parent);

        // A fresh build of the same level shows no guide, so finishing it is remembered across
        // Host.Reset.
        g = Tutorial(0, 0);
        Assert.False(On(g.FirstGuide) || On(g.BlackImage));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void SecondLevelEndsOnShuffleThirdOnHintOtherWorldsHaveNoGuide()
    {
        // Level 1 shows the second guide with the shuffle button, and LineDrawer is off so the
        // board can't be swiped while it shows.
        var g = Tutorial(0, 1);
        Assert.True(On(g.SecondGuide) && On(g.Finger2) && On(g.Shuffle));
        Assert.False(On(g.LineDrawer) || On(g.FirstGuide));
        // Clicking shuffle is what ends this guide and turns LineDrawer back on.
        g.Shuffle.Click();
        Host.Step();
        Assert.False(On(g.SecondGuide) || On(g.Finger2) || On(g.BlackImage));
        Assert.True(On(g.LineDrawer));

        // Level 2 shows the hint guide; the reward panel texts must now read "200" and "OK".
        g = Tutorial(0, 2);
        Assert.True(On(g.ThirdGuide) && On(g.Finger3) && On(g.Hint));
        Assert.False(On(g.Shuffle) || On(g.Extraword));
        Assert.Equal("200", Text(g.Rewarded, "Content/Icon/Amount"));
        Assert.Contains("200", Text(g.Rewarded, "Content/Message"));
        Assert.Equal("OK", Text(g.Rewarded, "Content/Close/Text"));
        // Clicking hint and waiting 0.5 s closes the guide and brings back shuffle, extra-word and
        // drawing.
        g.Hint.Click();
        Host.Run(0.5f);
        Assert.False(On(g.ThirdGuide) || On(g.Finger3) || On(g.BlackImage));
        Assert.True(On(g.Shuffle) && On(g.Extraword) && On(g.LineDrawer));
        Assert.Same(g.wordRegion.transform, g.wordRegions.transform.parent);

        // World 1 has no guide at all, and the hint button stays available.
        g = Tutorial(1, 0);
        Assert.False(On(g.FirstGuide) || On(g.BlackImage) || On(g.Finger1));
        Assert.True(On(g.Hint));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void GuidesShowUntilDoneAndTheHintLightFlashesEvery15Seconds()
    {
        GuideController guides = null;
        HintHighLight light = null;
        var content = new Dictionary<Guide.Type, GameObject>();
        Host.Build(() =>
        {
            guides = Scene.Make("Guides").AddComponent<GuideController>();
            // Each Guide gets a type and an initially inactive content object; the dictionary maps
            // type to content so assertions can read it directly.
            foreach (Guide.Type type in new[] { Guide.Type.Swipe, Guide.Type.Hint })
            {
                var guide = Scene.Make(type.ToString(), guides.transform).AddComponent<Guide>();
                guide.type = type;
                guide.content = content[type] = Scene.Make("Content", guide.transform, false);
            }
            light = Scene.Make("HintButton").AddComponent<HintHighLight>();
            light.LightImage = Scene.Make("Light", light.transform, true);
        });
        guides.Show(Guide.Type.Swipe);
        Assert.True(content[Guide.Type.Swipe].activeSelf);
        Assert.False(content[Guide.Type.Hint].activeSelf);
        // After Done, showing the same type again must leave its content hidden.
        guides.Done(Guide.Type.Swipe);
        guides.Show(Guide.Type.Swipe);
        Assert.False(content[Guide.Type.Swipe].activeSelf);
        guides.Show(Guide.Type.Hint);
        Assert.True(guides.IsShowing(Guide.Type.Hint));

        // Run adds up, so the checks fall at 14.5, 15, 16, 29 and 30 seconds: the light is off
        // before 15 s, on at 15 s, off again by 16 s, and on once more at 30 s, one flash every 15
        // seconds.
        Host.Run(14.5f);
        Assert.False(light.LightImage.activeSelf);
        Host.Run(0.5f);
        Assert.True(light.LightImage.activeSelf);
        Host.Run(1f);
        Assert.False(light.LightImage.activeSelf);
        Host.Run(13f);
        Assert.False(light.LightImage.activeSelf);
        Host.Run(1f);
        Assert.True(light.LightImage.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void FingersMoveOnAndPanelsPopToSize()
    {
        FingerMove path = null; FingerMoveSec pingPong = null; FingerMover loop = null;
        WordScale letters = null; ScaleToNormal normal = null;
        GameObject pan = null;
        Host.Build(() =>
        {
            path = Scene.Make("Finger1").AddComponent<FingerMove>();
            path.targetPosFir = new Vector3(10, 0);
            path.targetPosSce = new Vector3(10, 10);
            pingPong = Scene.Make("Finger2").AddComponent<FingerMoveSec>();
            pingPong.targetPos = new Vector3(10, 0);
            loop = Scene.Make("Finger3").AddComponent<FingerMover>();
            loop.targetPos = new Vector3(10, 0);
            pan = Scene.Make("Pan");
            pan.AddComponent<PanScale>();
            letters = Scene.Make("Letters").AddComponent<WordScale>();
            normal = letters.gameObject.AddComponent<ScaleToNormal>();
            Scene.Make("A", letters.transform); Scene.Make("B", letters.transform);
        });
        // at(t) runs up to an absolute time t, so the checkpoints below read as seconds since
        // start rather than increments.
        Action<float> at = t => Host.Run(t - Time.time);
        // Two frames let every component start; the pan must then be at scale 0.
        Host.Step(); Host.Step();
        Assert.Equal(0f, pan.transform.localScale.x);
        // The pan grows from 0 to full size by 1 s, so at 0.2 s it is part way.
        at(0.2f);
        Assert.InRange(pan.transform.localScale.x, 0.1f, 0.9f);
        // By 0.55 s the first finger is close to its first target (10, 0); by 1.05 s it is back
        // near x 0.
        at(0.55f);
        Assert.InRange(path.transform.localPosition.x, 9f, 10.01f);
        Assert.InRange(path.transform.localPosition.y, 0f, 2f);
        at(1f);
        Assert.Equal(Vector3.one, pan.transform.localScale);
        at(1.05f);
        Assert.InRange(path.transform.localPosition.x, 0f, 0.5f);

        // Between 1.35 s and 1.75 s the ping-pong finger moves back by more than 3 units while the
        // looping finger moves forward by more than 3.
        at(1.35f);
        float back = pingPong.transform.localPosition.x, again = loop.transform.localPosition.x;
        at(1.75f);
        Assert.True(pingPong.transform.localPosition.x < back - 3);
        Assert.True(loop.transform.localPosition.x > again + 3);

        Transform a = letters.transform.GetChild(0), b = letters.transform.GetChild(1);
        // ToScale grows each given letter to 1.15 in 0.3 s; ToNum returns every letter, here b, to
        // scale 1, and OneToNor returns a single letter.
        letters.ToScale(a.gameObject);
        letters.ToScale(b.gameObject);
        Host.Run(0.3f);
        Assert.Equal(1.15f, a.localScale.x, 3);
        letters.ToNum();
        Host.Run(0.3f);
        Assert.Equal(Vector3.one, b.localScale);
        letters.ToScale(a.gameObject);
        Host.Run(0.3f);
        normal.OneToNor(a.gameObject);
        Host.Run(0.3f);
        Assert.Equal(Vector3.one, a.localScale);
        Assert.Empty(Host.errors);
    }
}

public class DayActionTests : GameTest
{
    [Fact]
    public void DayActionFiresAtMostOncePerInterval()
    {
        int fired = 0;
        // Each call builds a new DayAction with the given name and interval and runs one frame, so
        // the listener counts how many builds fired.
        Action<string, int> start = (name, interval) =>
        {
            Host.Build(() =>
            {
                var action = Scene.Make("DailyGift").AddComponent<DayAction>();
                action.actionName = name;
                action.dayInterval = interval;
                action.onActionReached = new UnityEvent();
                action.onActionReached.AddListener(() => fired++);
            });
            Host.Step();
        };
        // The first "gift" fires, a second "gift" the same day doesn't, and a new name "spin"
        // fires on its own.
        start("gift", 1);
        Assert.Equal(1, fired);
        start("gift", 1);
        Assert.Equal(1, fired);
        start("spin", 1);
        Assert.Equal(2, fired);

        // Writing today minus 2 as the last day for "gift": with interval 3 only 2 days have
        // passed, so nothing fires; with interval 2 exactly 2 days have passed, so it fires and
        // records today, and the next build with interval 2 stays quiet.
        int today = (int)CUtils.GetCurrentTimeInDays();
        CPlayerPrefs.SetInt("day_action_gift", today - 2);
        start("gift", 3);
        Assert.Equal(2, fired);
        start("gift", 2);
        Assert.Equal(3, fired);
        start("gift", 2);
        Assert.Equal(3, fired);
        Assert.Empty(Host.errors);
    }
}

public class FriendMapTests : GameTest, IDisposable
{
    /// <summary>
    /// Clears the static avatar cache so sprites loaded here can't leak into other tests.
    /// </summary>
    public void Dispose() { Array.Clear(CGameState.friendAvatars, 0, CGameState.friendAvatars.Length); }

    [Fact]
    public void FriendsSitOnTheirLevelsAndPhotosLoadOnce()
    {
        // Five friends all point at one three-byte temp file through a file URL, on levels 2, 2,
        // 3, 60 and 0.
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
        string url = new Uri(file).AbsoluteUri;
        PlayerPrefs.SetString(FaceController.FRIEND_AVATAR_URLS, string.Join("|", Enumerable.Repeat(url, 5)));
        PlayerPrefs.SetString(FaceController.FRIEND_LEVELS, "2|2|3|60|0");
        Host.AddScene("Map", () =>
        {
            var levels = Scene.Make("Levels").transform;
            // LevelN sits at (N, 10N) for N from 1 to 5 only.
            for (int i = 1; i <= 5; i++) Scene.Make("Level" + i, levels).transform.localPosition = new Vector3(i, 10 * i);
            var prefab = Scene.Make("Avatar");
            prefab.AddComponent<Image>();
            prefab.AddComponent<FriendAvatar>();
            var friends = Scene.Make("Friends").AddComponent<FriendAvatars>();
            friends.friendAvatarPrefab = Host.Prefab(prefab);
            friends.levelsTransform = levels;
        });
        // The lookup covers every Image under Friends, so the count of results is the count of
        // avatars placed.
        Func<Image[]> avatars = () => GameObject.Find("Friends").GetComponentsInChildren<Image>();

        Host.LoadScene(0);
        Host.Step();
        // Loading is asynchronous, so frames are stepped with short sleeps, up to 300 times, until
        // every avatar has a sprite.
        for (int i = 0; i < 300 && avatars().Any(a => a.sprite == null); i++) { Host.Step(); Thread.Sleep(5); }
        var shown = avatars();
        // Only three avatars appear: the two friends on level 2 sit at x 2 ± 0.05 and y 20, and
        // the level 3 friend at (3, 30); levels 60 and 0 have no LevelN object and get none.
        Assert.Equal(new[] { "1.95,20", "2.05,20", "3.00,30" }, shown.Select(a => a.transform.position.x.ToString("0.00") + "," + a.transform.position.y));
        Assert.All(shown, a => Assert.Equal(new byte[] { 1, 2, 3 }, a.sprite.texture.bytes));
        // The third friend's sprite is the same object held in the static cache at index 2.
        Assert.Same(shown[2].sprite, CGameState.friendAvatars[2]);

        // With the file deleted, a reload must still show the same sprites within two frames, so
        // they come from the cache.
        File.Delete(file);
        Host.LoadScene(0);
        Host.Step(); Host.Step();
        Assert.Equal(shown.Select(a => a.sprite), avatars().Select(a => a.sprite));

        // With the cache cleared and the file gone, no sprite can load, and after 20 frames all
        // avatars stay empty.
        Array.Clear(CGameState.friendAvatars, 0, CGameState.friendAvatars.Length);
        Host.LoadScene(0);
        for (int i = 0; i < 20; i++) { Host.Step(); Thread.Sleep(5); }
        Assert.All(avatars(), a => Assert.Null(a.sprite));
        Assert.Empty(Host.errors);
    }
}

public class WorldSelectTests : GameTest
{
    [Fact]
    public void WorldSelectShowsAnInterstitialOnEntryUnlessAdsAreBought()
    {
        string entered = null;
        // The interstitial counter is shared across tests, so only the increase from this baseline
        // is checked.
        int shown = YunBuAdManager.Instance.interstitialsShown;
        Host.AddScene("Home", () => { });
        Host.AddScene("SelectWorld", () =>
        {
            Scene.Make("JobWorker").AddComponent<JobWorker>().onEnterScene = name => entered = name;
            Scene.Make("WorldController").AddComponent<WorldController>();
        });
        // Index 1 is SelectWorld, the second scene added; within a second the scene-entry callback
        // fires and one interstitial is counted.
        Host.LoadScene(1);
        Host.Run(1f);
        Assert.Equal("SelectWorld", entered);
        Assert.Equal(shown + 1, YunBuAdManager.Instance.interstitialsShown);

        // After ads are bought, entering again adds no interstitial.
        PlayerData.instance.IsBuyAds = true;
        Host.LoadScene(1);
        Host.Run(1f);
        Assert.Equal(shown + 1, YunBuAdManager.Instance.interstitialsShown);
        Assert.Empty(Host.errors);
    }
}

public class ScreenFitTests : GameTest, IDisposable
{
    /// <summary>
    /// Screen size is static, so it is set here and restored in Dispose.
    /// </summary>
    public ScreenFitTests() { Screen.width = 720; Screen.height = 1280; }
    public void Dispose() { Screen.width = 720; Screen.height = 1280; }

    [Fact]
    public void LetterboxBarsFillTheGapAndFollowTheScreenSize()
    {
        Cover cover = null;
        Host.Build(() =>
        {
            var ui = Scene.Make("Main Camera");
            ui.AddComponent<Camera>();
            var camera = ui.AddComponent<UICamera>();
            camera.virtualWidth = 1325;
            camera.virtualHeight = 2000;
            cover = Scene.Make("Cover", Scene.Make("Canvas").transform).AddComponent<Cover>();
            cover.left = Scene.Make("Left", cover.transform).GetComponent<RectTransform>();
            cover.right = Scene.Make("Right", cover.transform).GetComponent<RectTransform>();
            cover.above = Scene.Make("Above", cover.transform).GetComponent<RectTransform>();
            cover.below = Scene.Make("Below", cover.transform).GetComponent<RectTransform>();
        });
        Host.Step();
        // The expected widths match (virtualWidth − screenWidth × virtualHeight / screenHeight) /
        // 2: at 720×1280 that is (1325 − 1125) / 2 = 100, only side bars shown.
        Assert.True(cover.left.gameObject.activeSelf && cover.right.gameObject.activeSelf);
        Assert.False(cover.above.gameObject.activeSelf || cover.below.gameObject.activeSelf);
        Assert.Equal(100f, cover.left.sizeDelta.x, 3);
        Assert.Equal(100f, cover.right.sizeDelta.x, 3);

        // At 720×1440: (1325 − 1000) / 2 = 162.5, resized on the next frame.
        Screen.height = 1440;
        Host.Step();
        Assert.Equal(162.5f, cover.left.sizeDelta.x, 3);

        // At 1080×1440 the screen holds 1500 virtual units, more than 1325, so the side bars turn
        // off.
        Screen.width = 1080;
        Host.Step();
        Assert.False(cover.left.gameObject.activeSelf || cover.right.gameObject.activeSelf);

        // Kept across a scene load, the bars are still sized once for each change of the screen.
        UICamera.instance.virtualWidth = 3000;
        // Both objects must survive the load so the test can change the screen afterwards and see
        // the kept cover react.
        UnityEngine.Object.DontDestroyOnLoad(UICamera.instance);
        UnityEngine.Object.DontDestroyOnLoad(cover);
        Host.AddScene("Next", () => { });
        Host.LoadScene(0);
        Host.Step();
        // Back to 720 wide with height 1440 and virtual width 3000: (3000 − 1000) / 2 = 1000.
        Screen.width = 720;
        Host.Step();
        Assert.Equal(1000f, cover.left.sizeDelta.x, 3);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void CameraSizeIsCopiedAndPositionClamped()
    {
        Camera main = null, copy = null;
        CopyCamera copier = null;
        LimitPosition board = null;
        Host.Build(() =>
        {
            main = Scene.Make("Main Camera").AddComponent<Camera>();
            copy = Scene.Make("UI Camera").AddComponent<Camera>();
            copier = copy.gameObject.AddComponent<CopyCamera>();
            copier.target = main;
            copier.copySize = true;
            board = Scene.Make("Board").AddComponent<LimitPosition>();
            board.minXAndY = new Vector2(-1, -2);
            board.maxXAndY = new Vector2(1, 2);
        });
        // The copy follows the main camera's size each frame while copySize is on and keeps its
        // last value, 4, once it is off.
        main.orthographicSize = 7;
        Host.Step();
        Assert.Equal(7f, copy.orthographicSize);
        main.orthographicSize = 4;
        Host.Step();
        Assert.Equal(4f, copy.orthographicSize);
        copier.copySize = false;
        main.orthographicSize = 9;
        Host.Step();
        Assert.Equal(4f, copy.orthographicSize);

        // x and y are clamped to [-1, 1] and [-2, 2] while z passes through: (5, -5, 3) becomes
        // (1, -2, 3); a point inside stays put.
        board.transform.position = new Vector3(5, -5, 3);
        Host.Step();
        Assert.Equal(new Vector3(1, -2, 3), board.transform.position);
        board.transform.position = new Vector3(0.5f, 1, 0);
        Host.Step();
        Assert.Equal(new Vector3(0.5f, 1, 0), board.transform.position);
    }

    /// <summary>
    /// Both scenes build the same kept canvas, so the load test checks that the second copy doesn't
    /// survive.
    /// </summary>
    static void UiRoot(string cameraName)
    {
        Scene.Make(cameraName).AddComponent<Camera>();
        var root = Scene.Make("UIRoot");
        root.AddComponent<Canvas>();
        root.AddComponent<DonotDestroyOnLoad>();
        root.AddComponent<DDOLCameraUI>();
    }

    [Fact]
    public void KeptCanvasTakesEachNewScenesCamera()
    {
        Host.AddScene("Home", () => UiRoot("Home Camera"));
        Host.AddScene("Level", () => UiRoot("Level Camera"));
        Host.LoadScene(0);
        Host.Step();
        var canvas = GameObject.Find("UIRoot").GetComponent<Canvas>();
        Assert.Equal("Home Camera", canvas.worldCamera.name);

        // After loading Level, the original canvas remains, only one UIRoot exists, its camera is
        // the Level camera, and the Home camera is gone.
        Host.LoadScene(1);
        Host.Step();
        Assert.Same(canvas, GameObject.Find("UIRoot").GetComponent<Canvas>());
        Assert.Single(Host.LoadedObjects(), o => o.name == "UIRoot");
        Assert.Equal("Level Camera", canvas.worldCamera.name);
        Assert.Null(GameObject.Find("Home Camera"));
        Assert.Empty(Host.errors);
    }
}

public class UiPieceTests : GameTest
{
    /// <summary>
    /// Rebuilds a level list with the scrollbar at 0.5 for the given current level and runs one
    /// frame.
    /// </summary>
    static Scrollbar LevelList(int level)
    {
        Assert.Empty(Host.errors);
        Host.Reset();
        Prefs.currentLevel = level;
        Scrollbar bar = null;
        Host.Build(() =>
        {
            bar = Scene.Make("Scrollbar", Scene.Make("Levels").transform).AddComponent<Scrollbar>();
            bar.value = 0.5f;
            bar.gameObject.AddComponent<LevelScrollbar>().levelScrollbar = bar;
        });
        Host.Step();
        return bar;
    }

    [Fact]
    public void LevelScreenPiecesShowProgressNoticesAndScroll()
    {
        // Level 12 falls in the range that scrolls to 0 on start; a later user change to 0.7 must
        // not be undone.
        Prefs.currentLevel = 12;
        ExtraProgress progress = null; CheckTask check = null; QueryTask query = null; Scrollbar bar = null;
        Host.Build(() =>
        {
            var canvas = Scene.Make("Canvas").transform;
            bar = Scene.Make("Scrollbar", canvas).AddComponent<Scrollbar>();
            bar.value = 0.5f;
            canvas.gameObject.AddComponent<LevelScrollbar>().levelScrollbar = bar;
            var fill = Scene.Make("ExtraFill", canvas);
            fill.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 20);
            progress = fill.AddComponent<ExtraProgress>();
            check = canvas.gameObject.AddComponent<CheckTask>();
            check.FirstImage = Scene.Make("Done", canvas, false).AddComponent<Image>();
            check.SecondImage = Scene.Make("Failed", canvas, false).AddComponent<Image>();
            query = canvas.gameObject.AddComponent<QueryTask>();
            query.First = Scene.Make("QueryFirst", canvas).AddComponent<Image>();
            query.Second = Scene.Make("QuerySecond", canvas).AddComponent<Image>();
            // The toast is destroyed after 1 s, so it is gone at the 1.5 s check.
            Scene.Make("Toast", canvas).AddComponent<DestroyAfterTime>().time = 1;
        });
        Host.Step();
        Assert.NotNull(GameObject.Find("Canvas/Toast"));
        Assert.Equal(0f, bar.value);
        bar.value = 0.7f;
        Host.Step();
        Assert.Equal(0.7f, bar.value);

        // Width is 200 × current / target, capped at full: 3 / 4 gives 150, and 6 / 4 stays at
        // 200. It updates at once on assignment, with no frame needed.
        progress.target = 4;
        progress.current = 3;
        Assert.Equal(150f, progress.GetComponent<RectTransform>().sizeDelta.x);
        progress.current = 6;
        Assert.Equal(200f, progress.GetComponent<RectTransform>().sizeDelta.x);

        // GameObject.Find only sees active objects, so null here means hidden; FirstImage shows
        // the first and hides the second.
        Assert.Null(GameObject.Find("Canvas/QueryFirst"));
        query.SecondImage();
        Assert.NotNull(GameObject.Find("Canvas/QuerySecond"));
        query.FirstImage();
        Assert.NotNull(GameObject.Find("Canvas/QueryFirst"));
        Assert.Null(GameObject.Find("Canvas/QuerySecond"));

        // The failed image stays up at 1.5 s and is hidden by 3.1 s.
        check.ShowSecondImage();
        Host.Run(1.5f);
        Assert.NotNull(GameObject.Find("Canvas/Failed"));
        Assert.Null(GameObject.Find("Canvas/Toast"));
        Host.Run(1.6f);
        Assert.Null(GameObject.Find("Canvas/Failed"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void LevelListScrollsTopUpToLevel8BottomUpTo15()
    {
        // Levels up to 8 scroll to the top (1), 9 to 15 to the bottom (0), and 16 leaves the value
        // at 0.5.
        Assert.Equal(1f, LevelList(0).value);
        Assert.Equal(1f, LevelList(8).value);
        Assert.Equal(0f, LevelList(9).value);
        Assert.Equal(0f, LevelList(15).value);
        Assert.Equal(0.5f, LevelList(16).value);
    }

    static UIVertex V(float y, Color32 color) { return new UIVertex { position = new Vector3(0, y), color = color }; }

    [Fact]
    public void GradientShadesVerticesFromBottomToTop()
    {
        var gradient = Scene.Make("Title").AddComponent<Gradient>();
        var white = new Color32(255, 255, 255, 255);
        var mesh = new VertexHelper();
        // Heights span 0 to 20: the top vertex keeps its red color, the bottom turns red 0 with
        // alpha 255, and y 5 is a quarter of the span, so about 255 × 0.25 = 63.75 red.
        mesh.AddUIVertexTriangleStream(new List<UIVertex> { V(20, new Color32(255, 0, 0, 255)), V(5, white), V(0, white) });
        gradient.ModifyMesh(mesh);
        var result = new List<UIVertex>();
        mesh.GetUIVertexStream(result);
        Assert.Equal(new byte[] { 255, 0, 0, 255 }, new[] { result[0].color.r, result[0].color.g, result[0].color.b, result[0].color.a });
        Assert.InRange(result[1].color.r, 62, 64);
        Assert.Equal(0, result[2].color.r);
        Assert.Equal(255, result[2].color.a);

        // Order of vertices doesn't matter: the lower one still gets red 0 and the higher one 255.
        var bottomFirst = new VertexHelper();
        bottomFirst.AddUIVertexTriangleStream(new List<UIVertex> { V(0, white), V(20, white) });
        gradient.ModifyMesh(bottomFirst);
        bottomFirst.GetUIVertexStream(result);
        Assert.Equal(0, result[0].color.r);
        Assert.Equal(255, result[1].color.r);

        // With the component disabled, colors pass through unchanged.
        gradient.enabled = false;
        var plain = new VertexHelper();
        plain.AddUIVertexTriangleStream(new List<UIVertex> { V(20, white), V(0, white) });
        gradient.ModifyMesh(plain);
        plain.GetUIVertexStream(result);
        Assert.Equal(255, result[1].color.r);
    }

    [Fact]
    public void MultiImageButtonTintsEveryChildGraphic()
    {
        MultiImageButton button = null;
        Host.Build(() =>
        {
            button = Scene.Make("Play").AddComponent<MultiImageButton>();
            button.targetGraphic = button.gameObject.AddComponent<Image>();
            Scene.Make("Icon", button.transform).AddComponent<Image>();
            Scene.Label("Text", button.transform, "Play");
        });
        var graphics = button.GetComponentsInChildren<Graphic>();
        // Three graphics: the button's own Image, the Icon image and the label's text.
        Assert.Equal(3, graphics.Length);
        // After 0.2 s every graphic has the pressed tint; after release it is white; turning
        // interaction off halves the alpha without waiting a frame.
        button.OnPointerDown();
        Host.Run(0.2f);
        Assert.All(graphics, g => Assert.Equal(button.colors.pressedColor, g.canvasRenderer.GetColor()));
        button.OnPointerUp();
        Host.Run(0.2f);
        Assert.All(graphics, g => Assert.Equal(Color.white, g.canvasRenderer.GetColor()));
        button.interactable = false;
        Assert.All(graphics, g => Assert.Equal(0.5f, g.canvasRenderer.GetColor().a));
        Assert.Empty(Host.errors);
    }
}
