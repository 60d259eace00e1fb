// The start: the host's part. It makes the game's assets and scenes in code (no art), loads the
// menu and plays one session on the engine stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays one scripted session: Setup registers the scene builders, Load and Click each advance the
/// clock by half a second, and Find reaches into whichever scene is loaded at the time.
/// </summary>
public static class Example
{
    /// <summary>
    /// The assets are static so the scene builders and the tests, through using static, share one
    /// set; each call to Setup replaces them.
    /// </summary>
    public static Currency coins;
    public static GameSettings settings;
    public static SkinCollection skins;

    /// <summary>
    /// Read only by Spawn, which gives this list to SpawnActiveCharacterGfx.
    /// </summary>
    private static List<EquipmentItem> _equipment;

    public static void Main()
    {
        // Setup must come first because it registers the builders that Load looks up by name.
        Setup();
        Load("Menu");

        var controls = Find<ButtonControls>();
        // Each click moves to the next of the three control types and wraps, as the tests show, so
        // three clicks go from Hold back to Hold.
        for (int i = 0; i < 3; i++)
        {
            Click(controls);
        }

        // Two clicks toggle the listener volume and then toggle it back, so sound ends as it
        // began.
        Click(Find<ButtonMute>());
        Click(Find<ButtonMute>());

        // Setting Amount fires OnChange at once; the half second lets the meter's Updates and
        // tweens run before its state is read.
        coins.Amount = 100;
        Host.Run(0.5f);
        Console.WriteLine("coin meter at " + Find<CoinFill>().GetComponent<Animation>()["Volume"].normalizedTime);
        // A drop in Amount makes the coin counter play TakeCoins, as the tests show.
        coins.Amount = 40;

        // The button stores the current scene, Menu, in MainMenu.levelToLoad and then loads
        // HowToPlay.
        Click(Find<ButtonHowToPlay>());
        Console.WriteLine("how to play, then back to " + MainMenu.levelToLoad);

        Load("Game");
        // Animation.Play here only records the clip name, so the events the intro clip would raise
        // are sent by hand.
        var intro = Find<IntroBreaker>().gameObject;
        intro.SendMessage("PlayGong");
        intro.SendMessage("PlaySwoosh1");
        intro.SendMessage("AnimationDone");
        // StartGame fires GameStarted; the tests show that this brings up the start logo and plays
        // one start sound.
        Find<GameRules>().StartGame();
        Host.Run(2f);

        // Components come back in scene order, so items[0] is Player1 (upper left) and items[1] is
        // Player2 (lower right).
        var items = UnityEngine.Object.FindObjectsOfType<CharacterSelectorItem>();
        foreach (var item in items)
        {
            item.Down += i => Console.WriteLine(i.name + " down");
            item.Up += i => Console.WriteLine(i.name + " up");
        }

        // Without the second argument the corner applies at once; with true the panel tweens to
        // its new size over the next frames.
        items[0].SetCorner(CornerTouch.Type.UpperLeft);
        items[1].SetCorner(CornerTouch.Type.LowerRight, true);
        // Both touches exist for one frame only; no touches are listed while Run(0.5) advances,
        // and the Ended touches come in a later single frame.
        Press(TouchPhase.Began, new Vector2(100f, 1000f), new Vector2(1800f, 100f));
        Host.Run(0.5f);
        Press(TouchPhase.Ended, new Vector2(100f, 1000f), new Vector2(1800f, 100f));
        // Use keeps the item on its corner and makes it stop reacting; DontUse shrinks its Punch
        // child to nothing over the following frames.
        items[0].Use();
        items[1].DontUse();
        Host.Run(2f);

        // Sent by hand because no animation events fire here; one of the three flap clips plays.
        Find<FlySound>().gameObject.SendMessage("PlayWingFlap");
        var rules = Find<RulesSinglePlayerWithHighscore>();
        // PlayerPrefs starts empty, so GetInt returns 0 as the saved best and the first point
        // already passes it; the tests show that the beat effect plays only on the first pass.
        for (int i = 0; i < 3; i++)
        {
            rules.AddScore(1);
        }

        Find<HighscoreBeatEffect>().gameObject.SendMessage("PlayParticles");
        // Restart reloads Game, so the rules are a new object that needs StartGame again, and the
        // intro, which already played once, is skipped.
        Click(Find<GameRulesRestartButton>());
        Find<GameRules>().StartGame();
        Host.Run(2f);

        // Two scores of 5 reach the boss score of 10 that Island sets, and the boss banner shows
        // once; Resume then plays the rumble and shakes the camera.
        Load("Island");
        Find<RulesIsland>().AddScore(5);
        Find<RulesIsland>().AddScore(5);
        Find<BossBreaker>().gameObject.SendMessage("Resume");
        Host.Run(1f);
    }

    /// <summary>
    /// The assets: coins, settings, skins with their models, and an equipment item.
    /// </summary>
    public static void Setup()
    {
        coins = ScriptableObject.CreateInstance<Currency>();
        settings = ScriptableObject.CreateInstance<GameSettings>();
        settings.mainControls = new ControlsSettings();
        // Host.Set writes private serialized fields through reflection, as a scene or asset file
        // would; Hold, index 1, starts as the active type.
        Host.Set(settings.mainControls, "_controlTypes", new List<string> { "Tap", "Hold", "Tilt" });
        Host.Set(settings.mainControls, "_activeControlType", "Hold");

        var hat = ScriptableObject.CreateInstance<EquipmentItem>();
        // The hat is made outside any scene build, so it stays out of the scene as a prefab that
        // Equipment.Equip copies.
        hat.prefab = new GameObject("Hat");
        _equipment = new List<EquipmentItem> { hat };

        skins = ScriptableObject.CreateInstance<SkinCollection>();
        // Both skins are OddmanSkin instances, which Game relies on when it casts them for the
        // selector items.
        skins.ActiveSkin = Skin("Red", new Color(1f, 0f, 0f, 1f));
        skins.SetNewPart(Skin("Blue", new Color(0f, 0f, 1f, 1f)));

        // Builders are keyed by scene name; Load, ButtonLoadScene and Restart all pass these names
        // to SceneManager.LoadScene.
        Host.Scenes["Menu"] = Menu;
        Host.Scenes["HowToPlay"] = () => new GameObject("Pages");
        Host.Scenes["Game"] = Game;
        Host.Scenes["Island"] = Island;
    }

    /// <summary>
    /// Runs half a second, 30 frames, so that Start, the first Updates and short tweens have all
    /// happened before the caller looks.
    /// </summary>
    public static void Load(string scene)
    {
        Console.WriteLine("scene " + scene);
        SceneManager.LoadScene(scene);
        Host.Run(0.5f);
    }

    /// <summary>
    /// Calls the click handler directly with empty event data, so no raycast is involved, then runs
    /// half a second for the tweens the click starts.
    /// </summary>
    public static void Click(UIButton button)
    {
        button.OnPointerClick(new PointerEventData());
        Host.Run(0.5f);
    }

    /// <summary>
    /// One frame of touches on the screen.
    /// </summary>
    public static void Press(TouchPhase phase, params Vector2[] positions)
    {
        // Every position gets the same phase; Run(1/60) rounds to exactly one frame, and the list
        // is then emptied so each touch is seen only once.
        Input.touches = positions.Select(p => new Touch(p, phase)).ToArray();
        Host.Run(1f / 60f);
        Input.touches = new Touch[0];
    }

    /// <summary>
    /// Returns the first match in scene order, including components on inactive objects, or default
    /// when there is none.
    /// </summary>
    public static T Find<T>()
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    private static void Menu()
    {
        new GameObject("SoundManager").AddComponent<SoundManager>();
        // The mute states are SoundOn then SoundOff; the control states follow the order of the
        // three control types.
        Switch<ButtonMute>("Mute", "SoundOn", "SoundOff");
        Host.Set(Switch<ButtonControls>("Controls", "Tap", "Hold", "Tilt"), "_settings", settings);
        // _sceneName is declared on ButtonLoadScene; Host.Set walks up the base types until it
        // finds the field.
        Host.Set(new GameObject("HowToPlay").AddComponent<ButtonHowToPlay>(), "_sceneName", "HowToPlay");
        // The meter's progress is read from the Volume state of this animation; the coin counter
        // gets no clip and plays named clips instead.
        Counter<CoinFill>("CoinFill", "Volume");
        Counter<CoinsGiveAnimation>("Coins", null);

        Spawn<SpawnActiveCharacterGfx>("ActiveCharacter", null);
        var panel = new GameObject("Panel").transform;
        // After loading, the tests find a model named Placeholder under Panel at this position,
        // and only one SpawnActiveCharacterGfx is left.
        var placeholder = Spawn<SpawnActiveCharacterGfx>("Placeholder", panel);
        placeholder.isPlaceholder = true;
        placeholder.transform.localPosition = new Vector3(50f, 20f, 0f);
        Spawn<SpawnNewCharacterGfx>("NewCharacter", null);
    }

    private static void Game()
    {
        new GameObject("Rules").AddComponent<RulesSinglePlayerWithHighscore>();

        var logo = new GameObject("Logo");
        var letters = Child("Letters", logo.transform).transform;
        Child("G", letters).AddComponent<SpriteRenderer>();
        Child("O", letters).AddComponent<SpriteRenderer>();
        var text = logo.AddComponent<TextBreaker>();
        // Although this is set to true, the tests find playOnAwake false after loading and the
        // logo hidden until StartGame.
        text.playOnAwake = true;
        Host.Set(text, "_letters", letters);
        logo.AddComponent<StartLogo>();

        var intro = new GameObject("Intro");
        Host.Set(intro.AddComponent<Animation>(), "_clip", "Intro");
        var introBreaker = intro.AddComponent<IntroBreaker>();
        // Gong is added before swoosh, so GetComponentsInChildren lists the two sources in that
        // order.
        Host.Set(introBreaker, "_gong", Sound(intro, "gong"));
        Host.Set(introBreaker, "_swoosh1", Sound(intro, "swoosh"));

        var start = Sounds("StartSound", "start1", "start2");
        Host.Set(start.gameObject.AddComponent<StartSound>(), "_startSound", start);
        var fly = Sounds("Fly", "flap1", "flap2", "flap3");
        fly.gameObject.AddComponent<FlySound>().wingFlap = fly;

        // The casts succeed because Skin builds OddmanSkin instances; a null new part casts to
        // null.
        Item("Player1", CornerTouch.Type.UpperLeft, (OddmanSkin)skins.ActiveSkin);
        Item("Player2", CornerTouch.Type.LowerRight, (OddmanSkin)skins.GetNewPart());

        var beat = new GameObject("Highscore");
        var effect = beat.AddComponent<HighscoreBeatEffectScoreboardSingplayer>();
        Host.Set(beat.AddComponent<Animation>(), "_clip", "Beat");
        Host.Set(effect, "_animation", beat.GetComponent<Animation>());
        Host.Set(effect, "_celebrationBurst", beat.AddComponent<ParticleSystem>());

        new GameObject("Restart").AddComponent<GameRulesRestartButton>();
    }

    private static void Island()
    {
        var camera = new GameObject("Camera");
        camera.AddComponent<Camera2D>();
        camera.AddComponent<Camera2DShake>();

        var rules = new GameObject("Rules").AddComponent<RulesIsland>();
        // The boss banner waits for 10 points; both Main and the tests reach exactly 10.
        Host.Set(rules, "_bossScore", 10);

        var boss = new GameObject("Boss");
        var breaker = boss.AddComponent<BossBreaker>();
        Host.Set(breaker, "_rules", rules);
        Host.Set(breaker, "_animation", boss.AddComponent<Animation>());
        Host.Set(breaker, "_soundRumble", Sound(boss, "rumble"));
    }

    /// <summary>
    /// With false, SetParent keeps the local position, rotation and scale; a null parent leaves the
    /// object at the root.
    /// </summary>
    private static GameObject Child(string name, Transform parent)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent, false);
        return child;
    }

    /// <summary>
    /// The model carries an Equipment component so that spawners can put equipment items on its
    /// copy, such as Hat(Clone) under RedModel(Clone).
    /// </summary>
    private static OddmanSkin Skin(string name, Color color)
    {
        var skin = ScriptableObject.CreateInstance<OddmanSkin>();
        skin.name = name;
        skin.color = color;
        // The model is made outside a scene build, so it stays a prefab that spawners copy.
        skin.characterAnimatedForUI = new GameObject(name + "Model");
        skin.characterAnimatedForUI.AddComponent<Equipment>();
        return skin;
    }

    /// <summary>
    /// Several calls on one owner add several sources, each with its own named clip.
    /// </summary>
    private static AudioSource Sound(GameObject owner, string clip)
    {
        var source = owner.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        return source;
    }

    /// <summary>
    /// The source and the clips sit on a new object with the given name; RandomSound picks among
    /// the clips on each Play.
    /// </summary>
    private static RandomSound Sounds(string name, params string[] clips)
    {
        var owner = new GameObject(name);
        var sound = owner.AddComponent<RandomSound>();
        Host.Set(sound, "_source", owner.AddComponent<AudioSource>());
        Host.Set(sound, "_clips", clips.Select(c => new AudioClip { name = c }).ToArray());
        return sound;
    }

    /// <summary>
    /// A switch button with its arrow and one child state a name, 100 units apart.
    /// </summary>
    private static T Switch<T>(string name, params string[] states) where T : ButtonSwitch, new()
    {
        var button = new GameObject(name).AddComponent<T>();
        // The arrow is child 0, ahead of the states; the tests read its x as 100 times the active
        // index.
        Host.Set(button, "_arrow", Child("Arrow", button.transform).transform);

        for (int i = 0; i < states.Length; i++)
        {
            var state = Child(states[i], button.transform);
            // States are 100 units apart, so the third state is at x = 200, which is where the
            // arrow goes when that state is active.
            state.transform.localPosition = new Vector3(100f * i, 0f, 0f);
            state.AddComponent<Image>();
            var switchState = state.AddComponent<ButtonSwitchState>();
            Host.Set(switchState, "_inactiveColor", new Color(0.5f, 0.5f, 0.5f, 1f));
            Host.Set(switchState, "_activeColor", Color.white);
            // The label is the state's content and its child 0, and it is shown only while the
            // state is active.
            Host.Set(switchState, "_content", new List<GameObject> { Child(states[i] + "Label", state.transform) });
            Host.Set(switchState, "_activeParticles", state.AddComponent<ParticleSystem>());
            Host.Set(switchState, "_animation", state.AddComponent<Animation>());
        }

        return button;
    }

    private static void Counter<T>(string name, string clip) where T : Component, new()
    {
        // Every counter shares the one coins asset, so each change to Amount reaches all of them.
        var counter = new GameObject(name);
        Host.Set(counter.AddComponent<Animation>(), "_clip", clip);
        Host.Set(counter.AddComponent<T>(), "_currency", coins);
    }

    /// <summary>
    /// Every spawner gets the skins and a unit scale; only SpawnActiveCharacterGfx also receives
    /// the equipment list.
    /// </summary>
    private static T Spawn<T>(string name, Transform parent) where T : Component, new()
    {
        var spawn = Child(name, parent).AddComponent<T>();
        Host.Set(spawn, "_collection", skins);
        Host.Set(spawn, "_scale", Vector3.one);
        if (spawn is SpawnActiveCharacterGfx)
        {
            Host.Set(spawn, "_equipmentItems", _equipment);
        }

        return spawn;
    }

    private static void Item(string name, CornerTouch.Type corner, OddmanSkin skin)
    {
        var owner = new GameObject(name);
        // AddComponent puts the RectTransform in place of the Transform as a new component, so it
        // must come before any child is parented.
        owner.AddComponent<RectTransform>();
        var touch = owner.AddComponent<CornerTouch>();
        touch.type = corner;

        var item = owner.AddComponent<CharacterSelectorItem>();
        Host.Set(item, "_controls", touch);
        Host.Set(item, "_skin", skin);
        // These become children 0 to 3, so the tests' image indexes mean progress, fill, outline
        // and tap frame.
        foreach (var image in new[] { "_progressImage", "_fillImage", "_outline", "_tapFrame" })
        {
            Host.Set(item, image, Child(image.TrimStart('_'), owner.transform).AddComponent<Image>());
        }

        // Punch is child 4, which the tests see scaled to zero after DontUse.
        Host.Set(item, "_punchContainer", Child("Punch", owner.transform).transform);
        var animateTo = new GameObject("AnimateTo");
        // The RectTransform is added before SetParent because it replaces the Transform; in the
        // other order the parent link would be lost.
        Host.Set(item, "_animateTo", animateTo.AddComponent<RectTransform>());
        animateTo.transform.SetParent(owner.transform, false);
    }
}
