/*
 * Checks the game scripts against the example scenes: each test loads a scene through Example,
 * drives it with clicks, touches, messages and score calls, advances Host frames, and reads what
 * the components recorded. Animation, AudioSource and ParticleSystem keep the last thing they
 * played, and most assertions read that. Every Load rebuilds the scene, but statics such as
 * AudioListener.volume, PlayerPrefs and MainMenu.levelToLoad carry over from one test to the next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Example;

// The engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so Setup gives every test fresh coins, settings
    /// and skins and registers the scenes again.
    /// </summary>
    public GameTests()
    {
        Setup();
    }

    [Fact]
    public void IntroBannerPlaysOnTheFirstLoadAndIsSkippedLater()
    {
        // Load runs 30 frames, so the first play of the Intro clip has already been recorded by
        // the time it is read.
        Load("Game");
        var intro = Find<IntroBreaker>();
        int done = 0;
        intro.Done += () => done++;
        Assert.Equal("Intro", intro.GetComponent<Animation>().played);

        // The events the clip would raise are sent by hand: they play gong, then swoosh, and end
        // the intro, which fires Done once.
        intro.gameObject.SendMessage("PlayGong");
        intro.gameObject.SendMessage("PlaySwoosh1");
        intro.gameObject.SendMessage("AnimationDone");
        Assert.Equal(new[] { "gong", "swoosh" }, intro.GetComponentsInChildren<AudioSource>().Select(s => s.played));
        Assert.Equal(1, done);

        // SceneManager.LoadScene is called directly, without Load's half second, so the new Done
        // handler is attached before any frame runs; six frames later the intro has finished on
        // its own, without playing, and is hidden.
        SceneManager.LoadScene("Game");
        intro = Find<IntroBreaker>();
        intro.Done += () => done++;
        Host.Run(0.1f);
        Assert.Equal(2, done);
        Assert.Null(intro.GetComponent<Animation>().played);
        Assert.False(intro.gameObject.activeSelf);
    }

    [Fact]
    public void BossBannerShowsOnceAtTheBossScoreAndResumeShakesTheCamera()
    {
        Load("Island");
        var boss = Find<BossBreaker>();
        var rules = Find<RulesIsland>();
        var animation = boss.GetComponent<Animation>();
        // With a boss score of 10, nine points keep the banner hidden and the tenth point shows it
        // and plays Show.
        rules.AddScore(9);
        Assert.False(boss.gameObject.activeSelf);

        rules.AddScore(1);
        Assert.True(boss.gameObject.activeSelf);
        Assert.Equal("Show", animation.played);
        // Clearing played shows that an eleventh point does not play Show again.
        animation.played = null;
        rules.AddScore(1);
        Assert.Null(animation.played);

        boss.gameObject.SendMessage("Resume");
        Assert.Equal("rumble", boss.GetComponent<AudioSource>().played);
        var camera = Find<Camera2D>().transform;
        // After six frames the punch has moved the camera; after 36 frames, past the 0.5 s shake,
        // it is back at zero because the punch fades with a factor of (1 - t).
        Host.Run(0.1f);
        Assert.NotEqual(Vector3.zero, camera.localPosition);
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, camera.localPosition);
    }

    [Fact]
    public void TextBannerPopsItsLettersInAndOutThenIsDone()
    {
        Load("Game");
        var text = Find<TextBreaker>();
        bool done = false;
        text.Done += () => done = true;
        text.PlayAnimation();
        // Index 1 is O, the second renderer under Letters.
        var letter = text.GetComponentsInChildren<SpriteRenderer>()[1];

        // At 0.9 s (54 frames) the letter is fully in: scale (1, 1, 0), no rotation, fully opaque;
        // by 1.95 s (117 frames) it has shrunk to zero and Done has fired.
        Host.Run(0.9f);
        Assert.Equal(new Vector3(1f, 1f, 0f), letter.transform.localScale);
        Assert.Equal(Vector3.zero, letter.transform.localRotation.eulerAngles);
        Assert.Equal(1f, letter.color.a);
        Assert.False(done);

        Host.Run(1.05f);
        Assert.Equal(Vector3.zero, letter.transform.localScale);
        Assert.True(done);
    }

    [Fact]
    public void StartLogoHasNoAutoplayAndGameStartPlaysIt()
    {
        Load("Game");
        var text = Find<TextBreaker>();
        // Although Game sets playOnAwake to true, after loading it is false and the logo stays
        // hidden until StartGame shows it.
        Assert.False(text.playOnAwake);
        Assert.False(text.gameObject.activeSelf);

        Find<GameRules>().StartGame();
        Assert.True(text.gameObject.activeSelf);
    }

    [Fact]
    public void StartSoundPlaysOneStartClipOnGameStart()
    {
        Load("Game");
        var source = Find<StartSound>().GetComponent<AudioSource>();
        // Nothing plays on load; StartGame plays exactly one of the two clips at random, so the
        // check accepts either.
        Assert.Null(source.played);

        Find<GameRules>().StartGame();
        Assert.Contains(source.played, new[] { "start1", "start2" });
    }

    [Fact]
    public void SwitchButtonActivatesTheNextStateAndWraps()
    {
        Load("Menu");
        var button = Find<ButtonControls>();
        var states = button.GetComponentsInChildren<ButtonSwitchState>();

        // Setup leaves Hold, index 1, active, so one click moves to Tilt (2) and the next click
        // wraps to Tap (0).
        Click(button);
        AssertActiveState(button, states, 2);
        Click(button);
        AssertActiveState(button, states, 0);
    }

    /// <summary>
    /// For every state, checks the colour, label, clip and particles, and checks that the arrow
    /// (button child 0) sits at 100 times the active index, matching the spacing in Switch.
    /// </summary>
    private static void AssertActiveState(ButtonSwitch button, ButtonSwitchState[] states, int active)
    {
        for (int i = 0; i < states.Length; i++)
        {
            bool on = i == active;
            Assert.Equal(on ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1f), states[i].GetComponent<Image>().color);
            // Child 0 of a state is its label, which only the active state shows.
            Assert.Equal(on, states[i].transform.GetChild(0).gameObject.activeSelf);
            Assert.Equal(on ? "Active" : "Inactive", states[i].GetComponent<Animation>().played);
        }

        Assert.Equal("play", states[active].GetComponent<ParticleSystem>().played);
        Assert.Equal(100f * active, button.transform.GetChild(0).localPosition.x);
    }

    [Fact]
    public void MuteButtonMirrorsTheListenerAndTogglesIt()
    {
        // The volume is set before loading so the button starts from a muted listener; Image [1]
        // is SoundOff, and white means it is active.
        AudioListener.volume = 0f;
        Load("Menu");
        var button = Find<ButtonMute>();
        Assert.Equal(Color.white, button.GetComponentsInChildren<Image>()[1].color);

        Click(button);
        Assert.Equal(1f, AudioListener.volume);
        Click(button);
        Assert.Equal(0f, AudioListener.volume);
    }

    [Theory]
    [InlineData("Tilt", 2)]
    [InlineData("None", 0)]
    public void ControlsButtonStartsAtTheActiveTypeAndClickPicksTheNext(string active, int start)
    {
        // Tilt is index 2, and a click wraps it to 0; None is not in the list, so
        // GetIndexOfActiceControls would return -1, yet after loading it is 0, and a click then
        // picks 1.
        settings.mainControls.SetActiveControlType(active);
        Load("Menu");
        Assert.Equal(start, settings.mainControls.GetIndexOfActiceControls());

        Click(Find<ButtonControls>());
        Assert.Equal((start + 1) % 3, settings.mainControls.GetIndexOfActiceControls());
    }

    [Fact]
    public void HowToPlayButtonRemembersTheSceneAndLoadsHowToPlay()
    {
        Load("Menu");
        Click(Find<ButtonHowToPlay>());
        // The button remembers the scene it was clicked in before loading HowToPlay.
        Assert.Equal("Menu", MainMenu.levelToLoad);
        Assert.Equal("HowToPlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RestartButtonReloadsTheScene()
    {
        Load("Game");
        var rules = Find<GameRules>();
        Click(Find<GameRulesRestartButton>());
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        // A reload builds fresh components, so the rules found before and after the reload are
        // different objects.
        Assert.NotSame(rules, Find<GameRules>());
    }

    [Fact]
    public void SelectorItemSizesAndPlacesItsPanelPerCorner()
    {
        Load("Game");
        var item = Find<CharacterSelectorItem>();
        var panel = item.GetComponent<RectTransform>();
        // On the 1920 by 1080 screen, upper left is a quarter panel of 960 by 540 centred at
        // (-480, 270); AnimateTo, RectTransform [1], sits 60 units further in at (-420, 210).
        item.SetCorner(CornerTouch.Type.UpperLeft);
        Assert.Equal(new Vector2(960f, 540f), panel.sizeDelta);
        Assert.Equal(new Vector2(-480f, 270f), panel.anchoredPosition);
        Assert.Equal(new Vector2(-420f, 210f), item.GetComponentsInChildren<RectTransform>()[1].anchoredPosition);

        // With true the change is tweened: at first the size is unchanged, and after one second
        // the panel is the right half, 960 by 1080 at (480, 0).
        item.SetCorner(CornerTouch.Type.Right, true);
        Assert.Equal(new Vector2(960f, 540f), panel.sizeDelta);
        Host.Run(1f);
        Assert.Equal(new Vector2(960f, 1080f), panel.sizeDelta);
        Assert.Equal(new Vector2(480f, 0f), panel.anchoredPosition);
    }

    [Fact]
    public void SelectorItemReactsToItsCornerUntilUsedOrDropped()
    {
        Load("Game");
        var items = Object.FindObjectsOfType<CharacterSelectorItem>();
        var images = items[0].GetComponentsInChildren<Image>();
        int down = 0, up = 0;
        items[0].Down += i => down++;
        items[0].Up += i => up++;

        // Player1 is on the upper left, so (100, 1000) hits it; 0.8 s later Down has fired once,
        // progress image [0] is full and outline [2] is hidden.
        Press(TouchPhase.Began, new Vector2(100f, 1000f));
        Host.Run(0.8f);
        Assert.Equal(1, down);
        Assert.Equal(1f, images[0].fillAmount);
        Assert.False(images[2].enabled);

        // Ending the touch fires Up and shows the outline again.
        Press(TouchPhase.Ended, new Vector2(100f, 1000f));
        Assert.Equal(1, up);
        Assert.True(images[2].enabled);

        items[0].SetCorner(CornerTouch.Type.LowerLeft);
        // After Use the item keeps its LowerLeft corner but ignores a touch there, so down stays
        // at 1.
        items[0].Use();
        Assert.Equal(CornerTouch.Type.LowerLeft, items[0].GetControls().type);
        Press(TouchPhase.Began, new Vector2(100f, 100f));
        Assert.Equal(1, down);

        // Player2 is dropped, and half a second later its child 4, Punch, has been scaled to zero.
        items[1].DontUse();
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, items[1].transform.GetChild(4).localScale);
    }

    [Theory]
    [InlineData(CornerTouch.Type.UpperLeft, 100f, 1000f, 1)]
    [InlineData(CornerTouch.Type.UpperRight, 1800f, 1000f, 1)]
    [InlineData(CornerTouch.Type.LowerLeft, 100f, 100f, 1)]
    [InlineData(CornerTouch.Type.LowerRight, 1800f, 1000f, 0)]
    [InlineData(CornerTouch.Type.Left, 100f, 100f, 1)]
    [InlineData(CornerTouch.Type.Right, 1800f, 100f, 1)]
    public void CornerTouchReactsInItsPartOfTheScreen(CornerTouch.Type type, float x, float y, int downs)
    {
        // On the 1920 by 1080 screen y grows upwards, so (1800, 1000) is upper right: LowerRight
        // misses it, while every other row hits its own corner.
        Load("Game");
        // The first CornerTouch is Player1's, and each row overrides its type.
        var touch = Find<CornerTouch>();
        touch.type = type;
        int down = 0;
        touch.Down += () => down++;

        Press(TouchPhase.Began, new Vector2(x, y));
        Assert.Equal(downs, down);
    }

    [Theory]
    [InlineData(95, 3f / 11f)]
    [InlineData(1000, 1f)]
    [InlineData(-50, 0f)]
    public void CoinMeterStepsEvery30CoinsAndClamps(int amount, float ratio)
    {
        Load("Menu");
        // 95 coins give 3/11, 1000 is held at 1 and -50 at 0; the meter is compared to four
        // decimal places after half a second of tweening.
        coins.Amount = amount;
        Host.Run(0.5f);
        Assert.Equal(ratio, Find<CoinFill>().GetComponent<Animation>()["Volume"].normalizedTime, 4);
    }

    [Fact]
    public void CoinAnimationGivesOnARiseAndTakesOnADrop()
    {
        Load("Menu");
        var animation = Find<CoinsGiveAnimation>().GetComponent<Animation>();
        // A rise from 0 to 10 plays GiveCoins and a drop to 5 plays TakeCoins, both at once,
        // without running any frames.
        coins.Amount = 10;
        Assert.Equal("GiveCoins", animation.played);
        coins.Amount = 5;
        Assert.Equal("TakeCoins", animation.played);
    }

    [Fact]
    public void WingFlapPlaysOneRandomFlap()
    {
        Load("Game");
        var fly = Find<FlySound>();
        // The flap is chosen at random, so any of the three clips passes.
        fly.gameObject.SendMessage("PlayWingFlap");
        Assert.Contains(fly.GetComponent<AudioSource>().played, new[] { "flap1", "flap2", "flap3" });
    }

    [Fact]
    public void HighscoreEffectPlaysOnceWhenTheBestIsPassed()
    {
        // With a saved best of 2, a score of 2 only equals it, 3 passes it and plays Beat, and 4
        // plays nothing but is saved as the new best.
        PlayerPrefs.SetInt("Highscore", 2);
        Load("Game");
        var rules = Find<RulesSinglePlayerWithHighscore>();
        var effect = Find<HighscoreBeatEffectScoreboardSingplayer>();
        var animation = effect.GetComponent<Animation>();
        rules.AddScore(2);
        Assert.Null(animation.played);

        rules.AddScore(1);
        Assert.Equal("Beat", animation.played);
        animation.played = null;
        rules.AddScore(1);
        Assert.Null(animation.played);
        Assert.Equal(4, PlayerPrefs.GetInt("Highscore"));

        // Particles are started by an animation event, which is sent by hand here.
        effect.gameObject.SendMessage("PlayParticles");
        Assert.Equal("play", effect.GetComponent<ParticleSystem>().played);
    }

    [Fact]
    public void ActiveCharacterIsSpawnedAsAChildOrInThePlaceholdersPlace()
    {
        Load("Menu");
        // The active skin, Red, is copied under the spawner, and the Hat equipment is copied under
        // the model.
        var model = Find<SpawnActiveCharacterGfx>().transform.GetChild(0);
        Assert.Equal("RedModel(Clone)", model.name);
        Assert.Equal("Hat(Clone)", model.GetChild(0).name);

        // The placeholder spawner is gone, and a model named Placeholder stands under Panel at the
        // placeholder's position, (50, 20, 0).
        var placed = Object.FindObjectsOfType<Equipment>().Single(e => e.name == "Placeholder").transform;
        Assert.Equal("Panel", placed.parent.name);
        Assert.Equal(new Vector3(50f, 20f, 0f), placed.localPosition);
        Assert.Single(Object.FindObjectsOfType<SpawnActiveCharacterGfx>());
    }

    [Fact]
    public void NewCharacterIsTheNewSkinElseTheActiveOne()
    {
        Load("Menu");
        Assert.Equal("BlueModel(Clone)", Find<SpawnNewCharacterGfx>().transform.GetChild(0).name);

        // With no new skin set, the new-character spawner falls back to the active Red skin.
        skins.SetNewPart(null);
        Load("Menu");
        Assert.Equal("RedModel(Clone)", Find<SpawnNewCharacterGfx>().transform.GetChild(0).name);
    }
}
