// The host's scene builders: they make in code what the Unity scenes and prefabs held (the objects that
// src/ looks up, their fields as the scene would set them, buttons joined to their handlers). None of the
// game's own logic lives here.
using System;
using System.Collections.Generic;
using AgeOfWar;
using DigitalRuby.ThunderAndLightning;
using EpicToonFX;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZennorexTools.Num;

public static class Scenes
{
    /// <summary>The project's layers, the four scene builders and the prefabs under Resources.</summary>
    public static void Register()
    {
        // The three layer names are defined before any builder runs, because Game, Climb and Troop
        // look them up with NameToLayer and GetMask.
        LayerMask.Define(8, "Troop");
        LayerMask.Define(9, "ground");
        LayerMask.Define(10, "finishLine");
        // The keys are the four names that Program.SceneNames lets through to Player.Start, which
        // hands one of them to SceneManager.LoadScene.
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["Game"] = Game;
        Engine.scenes["Climb"] = Climb;
        Engine.scenes["Demo"] = Demo;
        // Prefabs is handed over as a delegate, not called here, so when the prefabs get built is
        // up to Engine.Load.
        Engine.Load(Prefabs);
    }

    /// <summary>
    /// Creates a named object, and adds a RectTransform when ui is set so a canvas child has one
    /// from the start. SetParent with false keeps the local layout, and position is then applied as
    /// local, so for a root object it is also the world position; the default puts it at the
    /// origin.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, Vector3 position = default(Vector3), bool ui = false)
    {
        var g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        g.transform.localPosition = position;
        return g;
    }

    /// <summary>
    /// An inactive panel is skipped by Player.Screen's Print walk together with all its children,
    /// so it stays off the text screen until some code activates it.
    /// </summary>
    static GameObject Panel(string name, Transform parent, bool active = true)
    {
        var g = Make(name, parent, ui: true);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// A Text on its own fresh UI object; Player.Screen prints it as "text name: content".
    /// </summary>
    static Text Label(string name, Transform parent) => Make(name, parent, ui: true).AddComponent<Text>();

    /// <summary>
    /// The Image is added beside every Button because Player.Print reads image.sprite for any
    /// object that has a Button. A null onClick leaves the button with no listener, which is what
    /// the two store buttons in Game are given.
    /// </summary>
    static Button Click(string name, Transform parent, UnityAction onClick)
    {
        var g = Make(name, parent, ui: true);
        g.AddComponent<Image>();
        var button = g.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// The MainCamera tag is what lets Camera.main find this object, and Game reads Camera.main
    /// straight after this call. Euler(90, 0, 0) turns the forward axis from +z to -y, so the
    /// camera looks straight down from its height.
    /// </summary>
    static void MainCamera(Vector3 position)
    {
        var camera = Make("Main Camera", null, position);
        camera.tag = "MainCamera";
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        camera.AddComponent<Camera>();
    }

    /// <summary>
    /// Menu, Game and Climb each get an AdsManager, but Demo does not. Its settings are built in
    /// memory with fixed id strings and fullAdsAppearanceChance set to 1. Each rewarded-video event
    /// is given a fresh empty event, so none of these fields is left null.
    /// </summary>
    static void Ads()
    {
        var settings = ScriptableObject.CreateInstance<AdsInfo>();
        settings.androidAdsBannerId = "banner";
        settings.androidAdsInterstitialId = "interstitial";
        settings.androidAdsVideoRewardCoinsId = "coins";
        settings.androidAdsVideoRewardExtraLivesId = "lives";
        settings.fullAdsAppearanceChance = 1;
        var ads = Make("AdsManager").AddComponent<AdsManager>();
        ads.adsSettings = settings;
        ads.OnRewardedVideoLoaded = new UnityEvent();
        ads.OnRewardedVideoFailedToLoad = new UnityEvent();
        ads.OnRewardedVideoOpening = new UnityEvent();
        ads.OnRewardedVideoStarted = new UnityEvent();
        ads.OnRewardedVideoClosed = new UnityEvent();
        ads.OnRewardedVideoRewarded = new OnRewardedVideoEvent();
    }

    /// <summary>
    /// The buttons are found later by their object names through Player.Click. PlayButton goes
    /// through UIHome, while ClimbButton and MenuButton go through GameSelector.
    /// </summary>
    static void Menu()
    {
        Ads();
        MainCamera(new Vector3(0, 30, 0));
        var canvas = Panel("Canvas", null).transform;
        var home = Make("UIHome").AddComponent<UIHome>();
        Click("PlayButton", canvas, () => home.LoadScene("Game"));
        var selector = Make("GameSelector").AddComponent<GameSelector>();
        Click("ClimbButton", canvas, () => selector.LoadScene("Climb"));
        Click("MenuButton", canvas, selector.LoadHome);
    }

    /// <summary>
    /// The order matters: each object is built before another component stores it. The panels come
    /// before TurnBase and UI take them, and the buy buttons come before GameObject.Find looks them
    /// up for unusedOnBattle.
    /// </summary>
    static void Game()
    {
        Ads();
        MainCamera(new Vector3(0, 30, 0));
        // Camera.main resolves here only because MainCamera has just tagged the camera. The bounds
        // keep y at 30, the camera's height, and let x and z range from -10 to 10.
        var cameraController = UnityEngine.Camera.main.gameObject.AddComponent<CameraController>();
        cameraController.moveSpeed = 1;
        cameraController.zoomSpeed = 2;
        cameraController.minFiewOfView = 30;
        // Chained assignment gives min and cameraMinPos the same value; max and cameraMaxPos below
        // are set the same way.
        cameraController.min = cameraController.cameraMinPos = new Vector3(-10, 30, -10);
        cameraController.max = cameraController.cameraMaxPos = new Vector3(10, 30, 10);

        // The box is 60 by 1 by 60 and centred half a unit down, so it spans y -1 to 0. Its top
        // face therefore lies at y 0, covering x and z from -30 to 30.
        var ground = Make("Ground");
        ground.layer = LayerMask.NameToLayer("ground");
        var box = ground.AddComponent<BoxCollider>();
        box.center = new Vector3(0, -0.5f, 0);
        box.size = new Vector3(60, 1, 60);
        // GameConfig.instance is dereferenced here, so it must already exist when the builder
        // runs. TopLeft (-8, 0, 16) and BottomRight (8, 0, 4) mark out an area 16 wide in x and 12
        // deep in z.
        GameConfig.instance.mapConfig.topLeft = Make("TopLeft", null, new Vector3(-8, 0, 16)).transform;
        GameConfig.instance.mapConfig.bottomRight = Make("BottomRight", null, new Vector3(8, 0, 4)).transform;

        var canvas = Panel("Canvas", null).transform;
        var hud = Panel("HUD", canvas).transform;
        var setup = Panel("SetupUI", canvas);
        // GameOver starts inactive, and Victory and Defeat are nested under it. So neither of them
        // appears on the screen until GameOver is active as well as the panel itself.
        var gameOver = Panel("GameOver", canvas, false);

        var map = Make("Map").AddComponent<Map>();
        map.mapRender = new Material { name = "Map" };
        map.locked = Panel("Locked", canvas, false);

        var turnBase = Make("TurnBase").AddComponent<TurnBase>();
        turnBase.enemies = new List<TroopController>();
        turnBase.player = new List<TroopController>();
        turnBase.uI = setup;
        turnBase.gameOver = gameOver;
        turnBase.victory = Panel("Victory", gameOver.transform, false);
        turnBase.defeat = Panel("Defeat", gameOver.transform, false);
        // StartBattle is bound to this TurnBase instance, and battleBtn keeps the Button component
        // itself rather than its object.
        turnBase.battleBtn = Click("BattleButton", setup.transform, turnBase.StartBattle);
        Click("ClearButton", setup.transform, map.ClearAllTroop);
        // eraserRender is the Image that Click added next to the EraserButton's Button.
        map.eraserRender = Click("EraserButton", setup.transform, map.ToggleEraser).GetComponent<Image>();

        var ui = Make("UI").AddComponent<UI>();
        ui.alertAnimator = Make("Alert", canvas, ui: true).AddComponent<Animator>();
        ui.moneyAlert = Make("MoneyAlert", canvas, ui: true).AddComponent<Animator>();
        ui.armyAlert = Make("ArmyAlert", canvas, ui: true).AddComponent<Animator>();
        ui.moneyDisplayer = Label("Gold", hud);
        ui.unitDisplayer = Label("Units", hud);
        ui.levelDisplayer = Label("Level", hud);
        // The speed Text is nested inside SpeedButton, so Print lists the button first and the
        // speed label under it.
        ui.gameSpeedDisplayer = Label("Speed", Click("SpeedButton", hud, ui.IncreaseGameSpeed).transform);
        ui.soundDisplayer = Click("SoundButton", hud, ui.ToggleSound).GetComponent<Image>();
        ui.musicDisplayer = Click("MusicButton", hud, ui.ToggleMusic).GetComponent<Image>();
        Click("HomeButton", hud, ui.Home);
        Click("RetryButton", hud, ui.Retry);
        ui.prevLevelBtn = Click("PrevButton", hud, ui.PrevLevel).gameObject;
        ui.nextLevelBtn = Click("NextButton", hud, ui.NextLevel).gameObject;
        ui.jumpBackBtn = Click("JumpBackButton", hud, ui.JumpBack).gameObject;
        ui.rewardMoneyBtn = Click("FreeGoldButton", hud, ui.FreeGold);
        ui.moneyRewardDisplayer = Label("FreeGold", ui.rewardMoneyBtn.transform);
        ui.rewardTroopBtn = Click("FreeTroopButton", hud, ui.FreeTroop);
        ui.unitRewardDisplayer = Label("FreeTroop", ui.rewardTroopBtn.transform);
        // The store buttons start a purchase; the store never completes one here.
        ui.moneyIAPDisplayer = Label("BuyGold", Click("BuyGoldButton", hud, null).transform);
        ui.unitIAPDisplayer = Label("BuyArmy", Click("BuyArmyButton", hud, null).transform);
        // Find succeeds only because both buy buttons were built just above and are active at this
        // point.
        ui.unusedOnBattle = new List<GameObject> { ui.rewardMoneyBtn.gameObject, ui.rewardTroopBtn.gameObject,
            GameObject.Find("BuyGoldButton"), GameObject.Find("BuyArmyButton") };
        var stats = Panel("Stats", setup.transform).transform;
        ui.troopStatAnimator = stats.gameObject.AddComponent<Animator>();
        ui.troopHealth = Label("Health", stats);
        ui.troopAttack = Label("Attack", stats);
        ui.troopAttackRange = Label("AttackRange", stats);
        ui.troopMoveSpeed = Label("MoveSpeed", stats);
        ui.troopAttackSpeed = Label("AttackSpeed", stats);

        // The Card template is parented to the TroopManager object, which has no RectTransform, so
        // Player.Screen never walks into it. The live cards belong under the Cards panel.
        var troopManager = Make("TroopManager").AddComponent<TroopManager>();
        troopManager.datas = new List<SelectTroopData>();
        troopManager.troopHandler = (RectTransform)Panel("Cards", setup.transform).transform;
        var card = Make("Card", troopManager.transform, ui: true);
        card.AddComponent<Image>();
        var template = troopManager.selectTroopData = card.AddComponent<SelectTroopData>();
        template.Button.onClick.AddListener(template.Select);
        template.costDisplayer = Label("Cost", card.transform);
        template.checkMask = Make("Check", card.transform, ui: true).AddComponent<Image>();
        // UnlockButton starts hidden. Its listener is added only after TroopUnlocker exists,
        // because FreeUnlockTroop is bound to that very instance.
        var unlock = Click("UnlockButton", card.transform, null);
        unlock.gameObject.SetActive(false);
        template.troopUnlocker = unlock.gameObject.AddComponent<TroopUnlocker>();
        unlock.onClick.AddListener(template.troopUnlocker.FreeUnlockTroop);

        var place = Make("PlaceTroopData").AddComponent<PlaceTroopData>();
        place.placedTroops = new List<TroopData>();
        // With the layers defined in Register, this sets bits 8 and 9: 256 + 512 = 768.
        place.mask = LayerMask.GetMask("Troop", "ground");
        Make("EventSystem").AddComponent<EventSystem>();
    }

    /// <summary>
    /// The UI is built first, then the man, then the level's colliders and map items. The buttons
    /// come last, since their handlers need gamePlay.
    /// </summary>
    static void Climb()
    {
        Ads();
        var canvas = Panel("Canvas", null).transform;
        var root = Panel("UIRoot", canvas).AddComponent<uiRoot>();
        var window = Panel("GameMainWindow", root.transform).AddComponent<GameMainWindow>();
        window.winPanel = Panel("WinPanel", window.transform, false);
        window.gameOverPanel = Panel("GameOverPanel", window.transform, false);
        Make("AppMain").AddComponent<AppMain>();

        var man = Make("Man").AddComponent<GameMan>();
        // The pot is a child of Man, half a unit below it, and is tagged "man". It carries the
        // Rigidbody2D that man.pot holds, and guanziman gets a reference back to the man.
        // Player.Screen prints this pot's position along with the hammer's local position.
        var pot = Make("Pot", man.transform, new Vector3(0, -0.5f, 0));
        pot.tag = "man";
        man.pot = pot.AddComponent<Rigidbody2D>();
        pot.AddComponent<BoxCollider2D>();
        pot.AddComponent<guanziman>().man = man;
        man.hammer = Make("Hammer", pot.transform, new Vector3(0.5f, 0.5f, 0)).transform;
        var gamePlay = Make("GamePlay", canvas, ui: true).AddComponent<GamePlay>();
        gamePlay.man = man;

        // This is the only solid box: 40 by 1, centred at y -1.5, so its top is at y -1.
        Box("Ground", new Vector3(0, -1.5f, 0), new Vector2(40, 1), false).layer = LayerMask.NameToLayer("ground");
        Box("AirFail", new Vector3(-6, 2, 0), new Vector2(4, 1), true).AddComponent<AirFail>();
        // FinishLevel spans x -2 to 2 and y 19 to 21. Its Case animator sits on a child placed at
        // the box's centre.
        var finish = Box("FinishLevel", new Vector3(0, 20, 0), new Vector2(4, 2), true).AddComponent<FinishLevel>();
        finish.caseAnimator = Make("Case", finish.transform).AddComponent<Animator>();
        // The FinishLine trigger runs 40 wide at height 30, on the finishLine layer.
        Box("FinishLine", new Vector3(0, 30, 0), new Vector2(40, 1), true).layer = LayerMask.NameToLayer("finishLine");
        // Each map item gets its behaviour added after MapItem returns. The force platform's posY
        // is set to 3.
        MapItem("Windmill", new Vector3(10, 5, 0)).AddComponent<FengChe_mapitem>();
        MapItem("ForcePlatform", new Vector3(-10, 2, 0)).AddComponent<Force_mapitem>().posY = 3;
        MapItem("MovingPlatform", new Vector3(15, 8, 0)).AddComponent<Move_mapitem>();

        // One click runs OnEnterAnim and then EnterGame, in that order.
        Click("PlayButton", canvas, () => { gamePlay.OnEnterAnim(); gamePlay.EnterGame(); });
        Click("ResetButton", canvas, gamePlay.GameReset);
        Click("HammerButton", canvas, gamePlay.ChuiziReset);
        Click("RestartButton", canvas, gamePlay.GameRestart);
        Click("ExitButton", canvas, () => gamePlay.ExitGame());
    }

    /// <summary>The library's demo scene.</summary>
    static void Demo()
    {
        // Demo builds no canvas, camera, ads or event system; it has just the two demo components.
        Make("FileDemo").AddComponent<FileDemo.FileDemo>();
        Make("PlayerPrefsDemo").AddComponent<PlayerPrefsDemo>();
    }

    /// <summary>
    /// The BoxCollider2D is given the full size and stays centred on the object. A trigger collider
    /// reports overlaps instead of blocking.
    /// </summary>
    static GameObject Box(string name, Vector3 position, Vector2 size, bool trigger)
    {
        var g = Make(name, null, position);
        var box = g.AddComponent<BoxCollider2D>();
        box.size = size;
        box.isTrigger = trigger;
        return g;
    }

    /// <summary>
    /// The map item gets a body and a renderer; the behaviour component is left to the caller.
    /// </summary>
    static GameObject MapItem(string name, Vector3 position)
    {
        var g = Make(name, null, position);
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<SpriteRenderer>();
        return g;
    }

    /// <summary>
    /// Each object is registered with Resources under the key the game loads it by. Troops go under
    /// Troops/, and the effects sit at the top level.
    /// </summary>
    static void Prefabs()
    {
        Troop<Archer>("Archer");
        Troop<Swordmen>("Swordmen");
        Troop<Mage>("Mage");
        Troop<Beast>("Beast");
        Troop<Caster>("Caster");
        // The key, not the class name, is what loading goes by: HorseKnight is stored as
        // CavalryKnight and CastleGuard as Guard.
        Troop<HorseKnight>("CavalryKnight");
        Troop<HorseArcher>("CavalryArcher");
        Troop<ZombiePolice>("ZombiePolice");
        Troop<ZombiePrison>("ZombiePrison");
        Troop<ZombieMonster>("ZombieMonster");
        Troop<Brutal>("Brutal");
        Troop<Girl>("Girl");
        Troop<CastleGuard>("Guard");

        var arrow = Make("Arrow");
        arrow.AddComponent<Arrow>();
        Make("Trail", arrow.transform).AddComponent<TrailRenderer>();
        Make("Shaft", arrow.transform).AddComponent<MeshRenderer>();
        Resources.Register("Arrow", arrow);
        foreach (var name in new[] { "Lightning", "RedLightning" })
        {
            var bolt = Make(name);
            bolt.AddComponent<LightningBoltPrefabScript>();
            Resources.Register(name, bolt);
        }
        // Each hit effect gets an AudioSource whose clip is loaded under the effect's own name,
        // plus a rotation vector of 180 about y.
        foreach (var name in new[] { "Hit", "ArrowHit", "LightningHit" })
        {
            var hit = Make(name);
            hit.AddComponent<Light>();
            hit.AddComponent<ETFXLightFade>();
            hit.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>(name);
            hit.AddComponent<ETFXPitchRandomizer>();
            hit.AddComponent<ETFXRotation>().rotateVector = new Vector3(0, 180, 0);
            Resources.Register(name, hit);
        }

        // The window is made as a root UI object. Its Piece child starts inactive and carries a
        // UITexture, and Print does not list objects like that as panels.
        var window = Make("WinEffectWindow", null, default(Vector3), true);
        var effect = window.AddComponent<WinEffectWindow>();
        effect.item = Panel("Piece", window.transform, false);
        effect.item.AddComponent<UITexture>();
        // There are two confetti textures and three tint colours: a red, a yellow and a blue.
        effect.texes = new List<Texture> { Resources.Load<Texture>("Confetti1"), Resources.Load<Texture>("Confetti2") };
        effect.colors = new List<Color> { new Color(1, 0.3f, 0.3f), new Color(1, 0.9f, 0.2f), new Color(0.3f, 0.6f, 1) };
        Resources.Register("WinEffectWindow", window);
    }

    /// <summary>A troop prefab: root {TroopData, TroopController, NavMeshAgent, BoxCollider on layer Troop},
    /// child Model {Animator, the AI kind, a renderer}, child HealthGroup {Image}.</summary>
    static void Troop<T>(string name) where T : AI
    {
        var root = Make(name);
        // Only the root is put on the Troop layer; the children keep whatever layer Make gives
        // them.
        root.layer = LayerMask.NameToLayer("Troop");
        var data = root.AddComponent<TroopData>();
        var controller = root.AddComponent<TroopController>();
        root.AddComponent<NavMeshAgent>();
        var box = root.AddComponent<BoxCollider>();
        // The collider is centred 1 unit up and is 2 tall, so it spans y 0 to 2. The health bar at
        // 2.5 floats half a unit above the collider.
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(1, 2, 1);
        var model = Make("Model", root.transform);
        var animator = model.AddComponent<Animator>();
        var ai = model.AddComponent<T>();
        model.AddComponent<SkinnedMeshRenderer>();
        data.aI = ai;
        var health = Make("HealthGroup", root.transform, new Vector3(0, 2.5f, 0));
        controller.healthGroup = health;
        controller.healthFiller = health.AddComponent<Image>();

        // For Attacking, a Horse gets StartAttack and every other kind gets Attack; Caster adds
        // SecondAttack further down.
        animator.Repeat("Attacking", ai is Horse ? "StartAttack" : "Attack");
        animator.OnTrigger("Death", "Death", true);
        animator.OnTrigger("Victory", null, true);
        // The Hand child at (0, 1.5, 0.5) goes to Archer and Caster as a Transform and to Mage as
        // the GameObject. The checks are separate ifs, not else-ifs, so one kind could match more
        // than one of them.
        var hand = Make("Hand", model.transform, new Vector3(0, 1.5f, 0.5f));
        if (ai is Archer archer) archer.handler = hand.transform;
        if (ai is Mage mage) mage.handler = hand;
        if (ai is Caster caster)
        {
            caster.handler = hand.transform;
            caster.secondAttackHandler = Make("SecondHand", model.transform, new Vector3(0, 1.5f, -0.5f)).transform;
            animator.Repeat("Attacking", "SecondAttack");
        }
        // Each Horse kind gets a Rider child with its own Animator. A HorseArcher's rider gets
        // CavalryArcher, which shares the model's Hand; any other Horse's rider gets
        // CavalryKnight.
        if (ai is Horse)
        {
            var rider = Make("Rider", model.transform, new Vector3(0, 1, 0));
            rider.AddComponent<Animator>().OnTrigger("Attack", "CavalryAttack");
            if (ai is HorseArcher) rider.AddComponent<CavalryArcher>().handler = hand.transform;
            else rider.AddComponent<CavalryKnight>();
        }
        // For example, Troop<HorseKnight>("CavalryKnight") is stored under "Troops/CavalryKnight".
        Resources.Register("Troops/" + name, root);
    }
}
