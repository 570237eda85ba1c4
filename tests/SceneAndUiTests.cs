/*
 * Covers scene loading and the small UI and utility components. Most tests build components
 * directly with Scenes.Add, passing false to leave them inactive so their fields can be set before
 * activation. The tests then drive them with key presses, broadcast messages and engine steps, and
 * read printed output through Printed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneAndUiTests : Game
{
    [Fact]
    public void ScenesLoadByNameNumberReloadAddAsyncRestartKeyAndQuit()
    {
        SceneManager.LoadScene("Menu");
        // timeScale is set to 0 first, which shows that loadByInt(1) both opens Game and restores
        // timeScale to 1.
        Time.timeScale = 0;
        Scenes.loadLevel.loadByInt(1);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
        Scenes.loadLevel.loadByString("Menu");
        Menu menu = Scenes.menu;
        // After KeyRestart is set to R, pressing it for one step restarts the scene. The old Menu
        // reference then compares false, because destroyed Unity objects do.
        Scenes.loadLevel.KeyRestart = KeyCode.R;
        Engine.Press(KeyCode.R);
        Engine.Step();
        Engine.Release(KeyCode.R);
        Assert.False(menu);

        menu = Scenes.menu;
        // AddScene loads Game alongside Menu: the old menu survives, Money.instance appears, and
        // Menu stays the active scene.
        Scenes.loadLevel.AddScene("Game");
        Assert.True(menu && Money.instance);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Money.money = 9;
        // Quit prints "quit" and saves Money.money into the "money" pref.
        Assert.Contains("quit", Printed(Scenes.loadLevel.Quit));
        Assert.Equal(9, PlayerPrefs.GetInt("money"));

        // Test("Game") holds the switch: the active scene is still Menu after 5 steps, and changes
        // to Game only after Space is pressed.
        Scenes.loadLevel.Test("Game");
        Engine.Steps(5);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Engine.Press(KeyCode.Space);
        Engine.Steps(2);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PauseSpeedAndTimers()
    {
        Pause pause = Scenes.Add<Pause>("Pause");
        int paused = 0, resumed = 0;
        pause.onPause.AddListener(() => paused++);
        pause.onUnPause.AddListener(() => resumed++);
        // An application-pause message pauses the game with timeScale 0. SetPause(false) restores
        // 1, and each event fires once.
        Engine.Broadcast("OnApplicationPause", true);
        Assert.Equal(0, Time.timeScale);
        pause.SetPause(false);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, paused);
        Assert.Equal(1, resumed);

        Speed speed = Scenes.Add<Speed>("Speed");
        speed.t = Scenes.Add<Text>("SpeedText");
        // SetSpeed sets timeScale and writes the value into its text.
        speed.SetSpeed(0.5f);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal("0.5", speed.t.text);

        // With time 1, the text reads "1" after 30 steps. After 40 more it shows endText and onEnd
        // has fired once.
        Timer timer = Scenes.Add<Timer>("Timer", null, false);
        timer.time = 1;
        timer.endText = "GO";
        timer.text = Scenes.Add<Text>("TimerText");
        int ended = 0;
        timer.onEnd.AddListener(() => ended++);
        timer.gameObject.SetActive(true);
        Engine.Steps(30);
        Assert.Equal("1", timer.text.text);
        Engine.Steps(40);
        Assert.Equal("GO", timer.text.text);
        Assert.Equal(1, ended);
    }

    [Fact]
    public void UiEventsFollowKeysLifecycleSplashAndPlatform()
    {
        int escape = 0, down = 0, up = 0, started = 0, enabled = 0, disabled = 0, splash = 0;
        Scenes.Add<Escape>("Escape").OnEscape.AddListener(() => escape++);
        KeyEvent key = Scenes.Add<KeyEvent>("Key");
        key.key = KeyCode.Space;
        key.OnKeyDown.AddListener(() => down++);
        key.OnKeyUp.AddListener(() => up++);
        Scenes.Add<OnStart>("OnStart").onStart.AddListener(() => started++);
        // The onEnable object starts inactive and onDisable starts active, so activating the first
        // and deactivating the second each fires its event exactly once.
        onEnable on = Scenes.Add<onEnable>("OnEnable", null, false);
        on.onEnableEvent.AddListener(() => enabled++);
        onDisable off = Scenes.Add<onDisable>("OnDisable");
        off.onDisableEvent.AddListener(() => disabled++);
        Splash later = Scenes.Add<Splash>("Splash");
        later.delay = 0.5f;
        ((UnityEngine.Events.UnityEvent)typeof(Splash).GetField("OnStart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(later)).AddListener(() => splash++);
        // Both platform disablers leave their objects active in this run.
        Assert.True(Scenes.Add<DisableIfAndroid>("Android").gameObject.activeSelf && Scenes.Add<DisableIfIos>("Ios").gameObject.activeSelf);
        // Two inactive objects are given to EnableRandom, and activating it turns on exactly one
        // of them.
        EnableRandom random = Scenes.Add<EnableRandom>("Random", null, false);
        random.objects = new[] { new GameObject("A"), new GameObject("B") };
        foreach (GameObject o in random.objects) o.SetActive(false);
        random.gameObject.SetActive(true);

        Engine.Press(KeyCode.Escape);
        Engine.Press(KeyCode.Space);
        Engine.Step();
        Engine.Release(KeyCode.Space);
        Engine.Step();
        on.gameObject.SetActive(true);
        off.gameObject.SetActive(false);
        // Every event has fired once, but the splash with delay 0.5 has not yet. It fires within
        // the next 60 steps.
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 0 }, new[] { escape, down, up, started, enabled, disabled, splash });
        Assert.Single(System.Array.FindAll(random.objects, o => o.activeSelf));
        Engine.Steps(60);
        Assert.Equal(1, splash);
        // Open prints the address it is given after the word "open".
        Assert.Contains("open https://example.org", Printed(() => Scenes.Add<OpenURL>("Url").Open("https://example.org")));
    }

    [Fact]
    public void VisualTouchesScrollPulseNameAndShowEnemyButtons()
    {
        Rain rain = Scenes.Add<Rain>("Rain");
        rain.material = new Material();
        rain.dox = 0.5f;
        PulseOutlineColor pulse = Scenes.Add<PulseOutlineColor>("Pulse", null, false);
        pulse.outline = pulse.gameObject.AddComponent<ModifiedShadow>();
        pulse.outline.effectColor = new Color(1, 1, 1, 1);
        pulse.alphaMin = 0.2f;
        pulse.alphaMax = 0.4f;
        pulse.gameObject.SetActive(true);
        // After 61 steps the rain's texture offset x is about 0.5, matching dox, and the outline
        // alpha stays between alphaMin and alphaMax.
        Engine.Steps(61);
        Assert.InRange(rain.material.mainTextureOffset.x, 0.49f, 0.51f);
        Assert.InRange(pulse.outline.effectColor.a, 0.2f, 0.4f);

        LogoText logo = Scenes.Add<LogoText>("Logo");
        logo.text = new[] { Scenes.Add<Text>("L1"), Scenes.Add<Text>("L2") };
        // SetText reaches every Text in the array, as the second one shows.
        logo.SetText("FIGHT");
        Assert.Equal("FIGHT", logo.text[1].text);

        SceneManager.LoadScene("Menu");
        TournamentUi ui = Scenes.tournamentUi;
        // Marking enemy 1 of tournament 0 as black makes SetHeads give its button the black head
        // sprite. SetTexts labels that button "MEDIUM".
        ui.tournaments[0].black[1] = true;
        ui.SetHeads();
        ui.SetTexts();
        EnemyButton button = ui.tournaments[0].enemys[1];
        Assert.Same(ui.tournaments[0].blackHeads[1], button.headImages[0].sprite);
        Assert.Equal("MEDIUM", button.texts[0].text);
        // SetState(3) shows states[3] and hides states[1].
        button.SetState(3);
        Assert.True(button.states[3].activeSelf && !button.states[1].activeSelf);
    }

    [Fact]
    public void EditorToolsTileMirrorAndFindParts()
    {
        // The sprite is 2 wide, with times 2 and direction Right. Tiled renames the source
        // "Floor0" and places Floor2 at x = 2 × 2 = 4.
        TiledSprite tiled = Scenes.Add<TiledSprite>("Floor");
        tiled.spriteRenderer = tiled.gameObject.AddComponent<SpriteRenderer>();
        tiled.spriteRenderer.sprite = new Sprite { bounds = new Bounds(Vector3.zero, new Vector3(2, 1, 0)) };
        tiled.times = 2;
        tiled.direction = TiledSprite.Direction.Right;
        tiled.Tiled();
        Assert.Equal("Floor0", tiled.gameObject.name);
        Assert.Equal(4, GameObject.Find("Floor2").transform.position.x);

        Score score = Scenes.Add<Score>("Score");
        // The fighter is built inactive with head cleared, so SetMainParts must find the child
        // named Head again.
        PlayerController fighter = Scenes.Fighter("Fighter", false, score).GetComponent<PlayerController>();
        fighter.head = null;
        fighter.gameObject.SetActive(true);
        fighter.SetMainParts();
        Assert.Equal("Head", fighter.head.name);
        fighter.weapon.handleJoint.limits = new JointAngleLimits2D { min = -10, max = 40 };
        // Mirror is private and is called by reflection. It turns limits of -10..40 into a min of
        // -40, swaps the weapon head tag to WeaponHead2, and turns the weapon 180 degrees on z.
        typeof(PlayerController).GetMethod("Mirror", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(fighter, null);
        Assert.Equal(-40, fighter.weapon.handleJoint.limits.min);
        Assert.Equal("WeaponHead2", fighter.weapon.weaponHead.tag);
        Assert.Equal(180, fighter.weapon.transform.localEulerAngles.z);

        fighter.gameObject.AddComponent<CharDebug>();
        // Sending OnDrawGizmos to CharDebug leaves the gizmo colour green.
        Engine.Broadcast("OnDrawGizmos");
        Assert.Equal(Color.green, Gizmos.color);
    }
}
