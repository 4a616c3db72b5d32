// The host's part that Unity's scene files would do: builds the splash, main and vr_loader scenes in
// code from the game's own classes, with their public fields wired and the overlay prefabs.
using System;
using System.Linq;
using Sidema.CarouselPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// These must equal the root object names the overlay prefabs build, because Show finds open
    /// overlays by name.
    /// </summary>
    public static readonly string[] overlays = { "CharacterCarousel", "BoardCarousel", "Settings", "Gacha", "GameOver", "SnapShot", "Ad" };

    // Starts the game as the player does: splash first.
    public static void Start()
    {
        Host.Reset();
        // Splash is added first so that LoadLevel(0) opens it, as the player would.
        Host.AddScene("splash", BuildSplash);
        Host.AddScene("main", () => BuildMain(false));
        Host.AddScene("vr_loader", BuildVrLoader);
        Host.LoadLevel(0);
    }

    /// <summary>
    /// With no parent, the position is a world position; with a parent, it is relative to that
    /// parent.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static Text Label(string name, GameObject parent, string textId = null)
    {
        var text = Obj(name, parent).AddComponent<Text>();
        if (textId != null) text.gameObject.AddComponent<dynamicText>().textId = textId;
        return text;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Main and vr_loader look these objects up by name, so they are built only here in splash and
    /// given DontDestroyOnLoad.
    /// </summary>
    static void Kept<T>(string name) where T : Component
    {
        var go = Obj(name);
        go.AddComponent<T>();
        go.AddComponent<DontDestroyOnLoad>();
    }

    static void BuildSplash()
    {
        Obj("TransitionDolphin").AddComponent<TransitionDolphin>();
        var loader = Obj("SceneLoader").AddComponent<LoadNextScene>();
        loader.delay = 3;
        loader.sceneName = "main";
        Kept<PlayerData>("PlayerData");
        Kept<Localizer>("Localizer");
        Kept<SocialManager>("SocialManager");
        Kept<AudioSource>("BgMusic");
    }

    static void BuildVrLoader()
    {
        // Vr_loader is the main scene with a ScreenSwitcher added, and it passes vrMode true to
        // the player, avatar and UI.
        Obj("ScreenSwitcher").AddComponent<ScreenSwitcher>().vrMode = true;
        BuildMain(true);
    }

    static GameObject StateButton(string name, GameObject parent)
    {
        var go = Obj(name, parent);
        go.AddComponent<Image>();
        var btn = go.AddComponent<StateBtn>();
        btn.onSprite = new Sprite { name = name + "_on" };
        btn.offSprite = new Sprite { name = name + "_off" };
        return go;
    }

    static void BuildMain(bool vrMode)
    {
        // PlayerData must already exist from splash, and its name lists set the carousel slot
        // counts and the gacha lists.
        var data = GameObject.Find("PlayerData").GetComponent<PlayerData>();
        var cam = Obj("FollowCam", null, 0, 30, 25);
        cam.AddComponent<Camera>();
        cam.AddComponent<RecordTrigger>();
        cam.AddComponent<ScreenRecorder>();

        var soundManager = Obj("SoundManager").AddComponent<SoundManager>();
        soundManager.gameObject.AddComponent<AudioSource>();
        soundManager.bgSounds = new[] { Obj("SeaSound").AddComponent<AudioSource>() };
        soundManager.coinSnd = Clip("coin");
        soundManager.splashSnd = Clip("splash");
        soundManager.dolphinSnd = Clip("dolphin");

        var canvas = Obj("Canvas");
        var soundBtn = StateButton("SoundBtn", canvas);
        var musicBtn = StateButton("MusicBtn", canvas);
        // Each object is named with its text id plus "Btn", so "title" becomes "titleBtn", which
        // is the name tap takes.
        var menu = new[] { "title", "characters", "boards", "settings", "prize_draw" }.Select(id => Label(id + "Btn", canvas, id).gameObject).ToArray();
        var scoreTx = Label("ScoreTx", canvas);
        var coinsTx = Label("CoinsTx", canvas);
        var line = Obj("TutLine", canvas).AddComponent<Image>();
        // Integer division, so a screen 1080 wide puts the button at x 540.
        var dragBtn = Obj("DragBtn", canvas, Screen.width / 2, 200);
        dragBtn.AddComponent<Image>();
        dragBtn.AddComponent<DragBtn>();
        Label("Text", dragBtn, "tap_to_start");
        var resurectBtn = Obj("ResurectBtn", canvas);
        Label("tx", resurectBtn, "continue");
        // Shows the same 10 that RESURECT_COST is set to below.
        Label("coinsTx", resurectBtn).text = "10";
        Obj("coin", resurectBtn).AddComponent<Image>();
        Label("warningTx", resurectBtn, "not_enough_coins");
        Label("skipTx", resurectBtn, "skip");
        // It is hidden after its children are added; Countdown is then added beneath it while
        // hidden, so Find cannot reach either until it is shown.
        resurectBtn.SetActive(false);
        var countdown = Label("Countdown", resurectBtn);
        countdown.gameObject.AddComponent<CountdownTx>().start = 3;
        var vrGameOver = Label("VrGameOver", canvas, "vr_restart").gameObject;
        vrGameOver.SetActive(false);
        Obj("ScoreSubmitAlert", canvas);

        var player = Obj("Player").AddComponent<Player>();
        Obj("PlayerAvatar", player.gameObject).AddComponent<PlayerAvatar>().vrMode = vrMode;
        var board = Obj("PlayerBoard", player.gameObject).AddComponent<Board>();
        board.player = player;
        board.gameObject.AddComponent<Collider>().size = new Vector3(6, 4, 12);
        // The buddy and the back wave both start 100 units behind the origin on z.
        var buddy = Obj("Buddy", null, 0, 0, -100);
        buddy.AddComponent<Buddy>();
        buddy.AddComponent<TrailRenderer>();
        var backWave = Obj("BackWave", null, 0, 0, -100);
        // Layer 10 is what Board treats as a wave hit; obstacles share it, and coins use 11.
        backWave.layer = 10;
        backWave.AddComponent<Collider>().size = new Vector3(4000, 40, 20);
        var wave = backWave.AddComponent<BackWave>();
        wave.followCam = cam;
        player.followCam = cam;
        player.backWave = wave;
        player.distanceTx = scoreTx;
        player.coinsTx = coinsTx;
        player.board = board.gameObject;
        player.startBtn = dragBtn;
        player.buddy = buddy;
        player.vrMode = vrMode;
        player.zSpeed = 60;
        player.RESURECT_COST = 10;
        player.dolphinSnd = soundManager.dolphinSnd;
        player.rippleStack = Enumerable.Range(0, 5).Select(i =>
        {
            var ripple = Obj("Ripple" + i);
            ripple.AddComponent<MeshRenderer>();
            ripple.AddComponent<Ripple>();
            return ripple;
        }).ToArray();

        var sea = Obj("Sea", null, 0, -2, 0);
        // This is a 10 by 10 grid 100 apart: i 0 gives (-500, 0, 0) and i 99 gives (400, 0, 900).
        sea.AddComponent<MeshFilter>().mesh.vertices = Enumerable.Range(0, 100).Select(i => new Vector3(i % 10 * 100 - 500, 0, i / 10 * 100)).ToArray();
        sea.AddComponent<MeshRenderer>();
        sea.AddComponent<Wave>();

        // There are 20 track segments, and each one holds all four layouts.
        var segments = Enumerable.Range(0, 20).Select(MasterSegment).ToArray();
        var level = Obj("LevelManager").AddComponent<LevelManager>();
        level.segmentStack = segments;
        level.player = player.gameObject;
        level.backWave = backWave;

        var ui = Obj("UiManager").AddComponent<UiManager>();
        ui.vrMode = vrMode;
        ui.player = player;
        ui.score = scoreTx.gameObject;
        ui.line = line;
        ui.startBtn = dragBtn;
        ui.resurectBtn = resurectBtn;
        ui.countdown = countdown.gameObject;
        ui.vrGameOver = vrGameOver;
        ui.mainMenuUi = menu;
        ui.extraUi = new[] { soundBtn, musicBtn, coinsTx.gameObject };
        // One slot per name makes slot i stand for id i, which is what AvatarSlot and BoardSlot
        // assume.
        ui.CharacterCarousel = CarouselPrefab("CharacterCarousel", data.avatarNames.Length, (slot, i) => slot.AddComponent<AvatarSlot>().slotId = i,
            (root, carousel, nameTx, chooseBtn) => { var m = root.AddComponent<CharacterCarouselManager>(); m.carousel = carousel; m.nameTx = nameTx; m.chooseBtn = chooseBtn; });
        ui.BoardCarousel = CarouselPrefab("BoardCarousel", data.boardNames.Length, (slot, i) => slot.AddComponent<BoardSlot>().slotId = i,
            (root, carousel, nameTx, chooseBtn) => { var m = root.AddComponent<BoardCarouselManager>(); m.carousel = carousel; m.nameTx = nameTx; m.chooseBtn = chooseBtn; });
        ui.Settings = SettingsPrefab();
        ui.Gacha = GachaPrefab(data);
        ui.GameOver = GameOverPrefab();
        ui.SnapShot = SnapShotPrefab();
        ui.Ad = Host.Prefab(() => Obj("Ad"));
        ui.Ad.AddComponent<AdManager>();
    }

    // One stretch of track: layout 0 is empty, the others hold coins and obstacles.
    static GameObject MasterSegment(int index)
    {
        var root = Obj("Segment" + index);
        var empty = Obj("Empty", root);
        var coins = Obj("Coins", root);
        // This makes five coins at z 0, 10, 20, 30 and 40.
        for (int z = 0; z < 50; z += 10) Coin(coins, 0, z);
        var crossing = Obj("Crossing", root);
        crossing.AddComponent<Segment>();
        // The crab starts at x -200 and moves along +x, with endPos 400.
        var crab = Obstacle("Crab", crossing, -200, 0, 25);
        var moving = crab.AddComponent<MovingObstacle>();
        moving.direction = new Vector3(1, 0, 0);
        moving.endPos = 400;
        Coin(crossing, 0, 5);
        Coin(crossing, 0, 15);
        var jumper = Obj("Jumper", root);
        var shark = Obstacle("Shark", jumper, 0, -10, 25);
        Obj("closed", shark);
        Obj("open", shark);
        shark.AddComponent<jumpingObstacle>();
        Coin(jumper, 30, 10);
        Coin(jumper, 30, 40);
        // The array order fixes the layout indices: 0 empty, 1 coins, 2 crossing, 3 jumper.
        root.AddComponent<MasterSegment>().segments = new[] { empty, coins, crossing, jumper };
        return root;
    }

    static void Coin(GameObject parent, float x, float z)
    {
        var coin = Obj("Coin", parent, x, 0, z);
        // Layer 11 is the layer Board treats as a pickup.
        coin.layer = 11;
        coin.AddComponent<MeshRenderer>();
        coin.AddComponent<Collider>().size = new Vector3(4, 4, 4);
        coin.AddComponent<PickUp>();
        coin.AddComponent<SpinCoin>();
    }

    static GameObject Obstacle(string name, GameObject parent, float x, float y, float z)
    {
        var go = Obj(name, parent, x, y, z);
        // Obstacles use layer 10, so Board handles hitting one exactly like hitting the wave.
        go.layer = 10;
        go.AddComponent<Collider>().size = new Vector3(20, 10, 10);
        return go;
    }

    static GameObject CarouselPrefab(string name, int count, Action<GameObject, int> addSlot, Action<GameObject, Carousel, Text, GameObject> addManager) => Host.Prefab(() =>
    {
        var root = Obj(name);
        var carousel = Obj("Carousel", root).AddComponent<Carousel>();
        carousel.m_Slots = Enumerable.Range(0, count).Select(i =>
        {
            // Slots sit 20 apart on x, so Slot3 is at 60.
            var slot = Obj("Slot" + i, carousel.gameObject, i * 20);
            addSlot(slot, i);
            return new CarouselSlot { slotObject = slot };
        }).ToArray();
        addManager(root, carousel, Label("NameTx", root), Label("ChooseBtn", root, "choose").gameObject);
        Label("BackBtn", root, "back");
        return root;
    });

    static GameObject SettingsPrefab() => Host.Prefab(() =>
    {
        var root = Obj("Settings");
        var settings = root.AddComponent<SettingsManager>();
        settings.urlToOpen = "https://example.com/more-games";
        settings.userNameTx = Label("UserNameTx", root);
        settings.lanSelect = Obj("LanSelect", root);
        Label("English", settings.lanSelect).text = "English";
        Label("Spanish", settings.lanSelect).text = "Español";
        foreach (var id in new[] { "settings", "language", "disconnect", "more_games", "vr_mode", "back" }) Label(id + "Btn", root, id);
        return root;
    });

    static GameObject GachaPrefab(PlayerData data) => Host.Prefab(() =>
    {
        var root = Obj("Gacha");
        var gacha = root.AddComponent<GachaManager>();
        gacha.gachaHolder = Obj("GachaHolder", root);
        gacha.animatorToOpen = Obj("Capsule", gacha.gachaHolder).AddComponent<Animator>();
        gacha.costTx = Label("CostTx", root);
        gacha.uiToHide = new[] { gacha.costTx.gameObject, Label("OpenBtn", root, "prize_draw").gameObject };
        gacha.skipBtn = Label("SkipBtn", root, "skip").gameObject;
        gacha.warning = Label("Warning", root, "not_enough_coins").gameObject;
        gacha.openSnd = Clip("gacha_open");
        gacha.failSnd = Clip("fail");
        gacha.prizeHolder = Obj("PrizeHolder", root);
        gacha.prizeNameTx = Label("PrizeNameTx", root);
        // Index 0 of each name list is left out of the prize lists.
        gacha.gachaListAvatars = data.avatarNames.Skip(1).ToArray();
        gacha.gachaListBoards = data.boardNames.Skip(1).ToArray();
        gacha.useNowBtn = Label("UseNowBtn", root, "use_now").gameObject;
        gacha.continueBtn = Label("ContinueBtn", root, "continue").gameObject;
        // It is built with no parent, so it does not sit under the Gacha root.
        gacha.CoinPrize = Obj("CoinPrize");
        Obj("mesh", gacha.CoinPrize).AddComponent<MeshRenderer>();
        return root;
    });

    static GameObject GameOverPrefab() => Host.Prefab(() =>
    {
        var root = Obj("GameOver");
        var gameOver = root.AddComponent<GameOverManager>();
        gameOver.scoreTx = Label("ResultTx", root);
        gameOver.bestScore = Label("BestScore", root, "new_best").gameObject;
        gameOver.adTx = Label("AdTx", root);
        gameOver.photo = Obj("Photo", root).AddComponent<Image>();
        foreach (var id in new[] { "play_again", "leaderboards", "prize_draw", "photo" }) Label(id + "Btn", root, id);
        return root;
    });

    static GameObject SnapShotPrefab() => Host.Prefab(() =>
    {
        var root = Obj("SnapShot");
        root.AddComponent<SnapShotManager>();
        Obj("SnapShotCamera", root).AddComponent<SnapShotCamera>();
        Label("SnapScoreTx", root);
        Obj("SnapshotPlayer", root).AddComponent<SnapshotPlayer>();
        return root;
    });
}
