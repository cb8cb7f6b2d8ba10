/*
 * Tests for the shared framework components. Each test builds only the objects it needs in the
 * fresh scene and drives frames with Run. They cover the click receiver that forwards button
 * events, layers joining scenes, the leaderboard score, the tween helpers and their finish
 * callbacks, the SDK start-up and scene events, and the MonoSingleton rule of one instance.
 */
using TapjoyUnity;
using TapjoyUnity.Internal;
using UnityEngine;
using Xunit;

public class FrameworkTests : EngineTest
{
    [Fact]
    public void ButtonFindsItsReceiverAndForwardsEvents()
    {
        // The receiver named "GUI@" is added 0.5 s after the button. OnCreate must still be
        // missing at 0.9 s and present by 1.1 s, so the button links up only on a later check.
        ClickEventReceiver button = Add<ClickEventReceiver>("button");
        Run(0.5f);
        Recorder gui = Add<Recorder>("GUI@");
        Run(0.4f);
        Assert.Empty(gui.log);
        Run(0.2f);
        Assert.Equal(new[] { "OnCreate:button" }, gui.log);
        // OnPress(true) must reach the receiver as OnPress and OnPress(false) as OnRelease. After
        // the button is disabled, nothing more is forwarded.
        button.gameObject.SendMessage("OnClick");
        button.gameObject.SendMessage("OnPress", true);
        button.gameObject.SendMessage("OnPress", false);
        button.enabled = false;
        button.gameObject.SendMessage("OnPress", true);
        Assert.Equal(new[] { "OnCreate:button", "OnClick:button", "OnPress:button", "OnRelease:button" }, gui.log);
    }

    [Fact]
    public void ButtonWithoutReceiverWarns()
    {
        ClickEventReceiver button = Add<ClickEventReceiver>("lonely_button");
        // With no receiver, a click writes a warning to the console. Output captures it, keeping
        // the spelling as written.
        Assert.Contains("Not Find Reciver:lonely_button", Output(() => button.gameObject.SendMessage("OnClick")));
    }

    [Fact]
    public void LayersJoinTheirScenes()
    {
        // The SceneManager must exist before scenes are added, since lastScene is read from its
        // Instance.
        Add<SceneManager>("SceneManager");
        Game game = Add<Game>("Game");
        GameObject inGame = new GameObject("layer");
        inGame.transform.parent = game.transform;
        Layer layer = inGame.AddComponent<Layer>();
        // A layer joins the layers list of the scene it is parented under when it is enabled, and
        // leaves that list when it is disabled.
        Assert.Equal(new[] { layer }, game.layers);
        layer.gameObject.SetActive(false);
        Assert.Empty(game.layers);
        layer.gameObject.SetActive(true);
        Assert.Equal(new[] { layer }, game.layers);

        Scene popup = Add<Scene>("popup");
        Assert.Same(popup, SceneManager.Instance.lastScene());
        GameObject held = new GameObject("static_layer");
        // The object is held inactive so that isStatic is already set when the layer is first
        // enabled.
        held.SetActive(false);
        held.transform.parent = game.transform;
        Layer shared = held.AddComponent<Layer>();
        shared.isStatic = true;
        held.SetActive(true);
        // A static layer joins the most recently added scene, the popup, rather than the Game it
        // is parented under. Game's list stays unchanged.
        Assert.Equal(new[] { shared }, popup.layers);
        Assert.Equal(new[] { layer }, game.layers);
        held.SetActive(false);
        Assert.Empty(popup.layers);
    }

    [Fact]
    public void LeaderboardGetsTheScore()
    {
        Google_play play = Add<Google_play>("Google_play");
        // With color 2 and item level 0 set to 5, the last score sent to the board must be 65, and
        // ShowLeaderBoard prints it.
        PlayerPrefs.SetInt(Prefs.CHARACTER_COLOR, 2);
        PlayerPrefs.SetInt(Prefs.ITEM_LEVEL + 0, 5);
        play.LogIn();
        Assert.True(Social.localUser.authenticated);
        play.SendBoardScore();
        Assert.Equal(65, Social.board["YOUR_LEADERBOARD_ID"][^1]);
        Assert.Contains("YOUR_LEADERBOARD_ID: 65", Output(play.ShowLeaderBoard));
    }

    [Fact]
    public void TweenHelpersReachTheirTargets()
    {
        TweenScript tweens = Add<TweenScript>("TweenScript");
        GameObject[] o = new GameObject[8];
        for (int i = 0; i < o.Length; i++) o[i] = Add<UISprite>("tweened" + i).gameObject;
        // The scale-up starts at 3, yet it reads 0.1 after 0.1 s of a 1 s tween, so the scale-up
        // runs from 0 to 1 whatever the starting scale.
        o[1].transform.localScale = new Vector3(3f, 3f, 3f);
        tweens.setTweenScale(o[0], 0.5f, 1f, new Vector3(2f, 2f, 2f));
        tweens.setTweenScaleUp(o[1], 0f, 1f);
        tweens.setTweenScaleDown(o[2], 0f, 1f);
        tweens.setTweenScalePingPong(o[3], 0f, 1f);
        tweens.setTweenPosition(o[4], 0.5f, 1f, new Vector3(5f, 5f, 0f), new Vector3(10f, 20f, 0f));
        TweenPosition move = tweens.setTweenPosition(o[5], 0f, 1f, new Vector3(-7f, 8f, 0f));
        tweens.setTweenRotation(o[6], 0f, 1f, true);
        tweens.setTweenAlpha(o[7], 0f, 1f, 0f, 0.5f);
        Recorder recorder = Add<Recorder>("recorder");
        // The finish callback sends OnClick from o[5] to the recorder. It must fire between 0.9 s
        // and 1.1 s, and only once.
        EventDelegate.Add(move.onFinished, tweens.setEventDelegate(o[5], recorder, "OnClick"));
        Run(0.1f);
        Assert.Equal(0.1f, o[1].transform.localScale.x, 2);
        Run(0.8f);
        Assert.Empty(recorder.log);
        Run(0.2f);
        Assert.Equal(new[] { "OnClick:tweened5" }, recorder.log);
        // o[4] starts after a 0.5 s delay. At 1.1 s it is 0.6 s into its tween, so x = 5 + 0.6 *
        // (10 - 5) = 8.
        Assert.Equal(8f, o[4].transform.localPosition.x, 1);
        Assert.True(o[0].transform.localScale.x < 2f);
        // By 1.6 s every tween has ended, including the delayed scale on o[0], which was still
        // below 2 at 1.1 s.
        Run(0.5f);
        Assert.Equal(2f, o[0].transform.localScale.x);
        Assert.Equal(1f, o[1].transform.localScale.y);
        Assert.Equal(0f, o[2].transform.localScale.z);
        Assert.Equal(1.1f, o[3].transform.localScale.x);
        Assert.Equal(20f, o[4].transform.localPosition.y);
        Assert.Equal(-7f, o[5].transform.localPosition.x);
        Assert.Equal(-179f, o[6].transform.localRotation.eulerAngles.z);
        Assert.Equal(0.5f, o[7].GetComponent<UISprite>().alpha);
        Assert.Single(recorder.log);
    }

    [Fact]
    public void TapjoyStartUpInstallsOnceAndForwardsScenes()
    {
        Add<TapjoyUnityInit>("TapjoyUnity");
        // A second start-up component must not install again; the install count stays at 1.
        Add<TapjoyUnityInit>("TapjoyUnity");
        Assert.Equal(1, ApiBindingAndroid.installCount);
        UnityDependency.sceneEvents.Clear();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
        // Loading Main records the unload of Test and then the load of Main, with their indices
        // and asset paths.
        Assert.Equal(new[] { "unloaded 0 Test Assets/Test.unity", "loaded 1 Main Assets/Main.unity 0" }, UnityDependency.sceneEvents);
        Assert.Equal(1, UnityDependency.sceneCount());
        Assert.Equal("Main", UnityDependency.GetSceneAt(0).name);
        Assert.Equal("{\"level\":3}", UnityDependency.ToJson(new { level = 3 }));
        TapjoyRuntimeCallbacks callbacks = new TapjoyCallbacksSample();
        Assert.Equal("", callbacks.GetFyberUserId());
    }

    public class Counter : MonoSingleton<Counter>
    {
        public int inits;

        /// <summary>
        /// Counts how often the singleton runs Init, so the test can see that the duplicate never
        /// initialises.
        /// </summary>
        public override void Init() { inits++; }
    }

    [Fact]
    public void SecondSingletonDestroysItself()
    {
        Counter first = Add<Counter>("first");
        Counter second = Add<Counter>("second");
        // One frame is enough for the second instance to be destroyed, while the first stays as
        // Instance, initialised once.
        Run(1f / 60f);
        Assert.Same(first, MonoSingleton<Counter>.Instance);
        Assert.Equal(1, first.inits);
        Assert.Equal(0, second.inits);
        Assert.True(second.gameObject == null);
        Assert.False(first.gameObject == null);
    }
}
