using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;

/// <summary>
/// The race scene and the race's prefabs. The track runs along +z: five stalls at z = 0 (lanes 3
/// apart from x = -6), the tilt tutorial at z = 25, the jump zone with a hurdle in each lane at
/// z = 60, the falling boxes at z = 90, the dash board at z = 110 (first lane), the birds at z = 130
/// and the finish at z = 200. Off the track on the left (x below -10) is the wrong way.
/// </summary>
public static class RaceScene
{
    const float FinishZ = 200f;

    public static void Register()
    {
        SceneManager.Register("Race", Build);
        Resources.Register("Player", Player);
        Resources.Register("AINPC", Rival);
        Resources.Register("uGUIMenus/PauseMenu", PauseMenu);
        Resources.Register("uGUIMenus/TiltTutorial", TiltPopup);
        Resources.Register("uGUIMenus/Revive", Revive);
        Resources.Register("Sparks", () => Effect("Sparks").AddComponent<DestroyParticles>().gameObject);
        Resources.Register("Effects/SparksExplosion", () => Effect("SparksExplosion").AddComponent<StopParticles>().gameObject);
    }

    static void Build()
    {
        // Canvas comes first: Manager needs its skip button, Track fills the references it
        // creates, and PauseMenu later finds its Hud by tag.
        Canvas(out References refs, out Button skip);
        Manager(skip);
        MainCamera();
        Track(refs);
        Scenery();
    }

    static void Manager(Button skip)
    {
        GameObject manager = Make.World("Manager", Vector3.zero, null, "Manager");
        manager.AddComponent<GameplayManager>();
        manager.AddComponent<PlayerSpawnManager>();
        manager.AddComponent<GameOverManager>();
        manager.AddComponent<StarsManager>();
        manager.AddComponent<PlayerBoostersManager>();
        manager.AddComponent<PreviewManager>().ButtonSkip = skip;
        LevelsDataManager levels = manager.AddComponent<LevelsDataManager>();
        // Five stalls at x -6, -3, 0, 3 and 6, 3 apart on the start line.
        levels.stablePointsForPlayer = Enumerable.Range(0, 5).Select(i => Stall(i)).ToArray();
        // The preview run starts behind the stalls to the right and turns in towards them.
        levels.playerPreviewPath = Make.World("PreviewPath", new Vector3(10f, 0f, -50f)).transform;
        Make.World("Waypoint", new Vector3(0f, 0f, -30f), levels.playerPreviewPath);
    }

    static Transform Stall(int i)
    {
        GameObject stall = Make.World("Stall" + (i + 1), new Vector3(-6f + 3f * i, 0f, 0f));
        // Centred 1 up, the 2-high trigger spans y 0 to 2 and stands on the start line.
        Make.Box(stall, new Vector3(1.5f, 2f, 1.5f), true).center = Vector3.up;
        stall.AddComponent<CompetitorStable>();
        return stall.transform;
    }

    /// <summary>The HUD, the preview HUD, the overlays; fills References.</summary>
    static void Canvas(out References refs, out Button skip)
    {
        Transform canvas = Make.UI("Canvas", null).transform;
        refs = new GameObject("References").AddComponent<References>();
        // Laps count from 1.
        refs.Lap = 1;

        GameObject hudObject = Make.UI("Hud", canvas, "Hud");
        Transform hud = hudObject.transform;
        EventHandlerHUD handler = hudObject.AddComponent<EventHandlerHUD>();
        handler.speedBar = Make.Image("SpeedBar", hud, "speed_bar");
        Make.Button("btn_Push", hud, handler.PushButton);
        Make.Button("btn_Pull", hud, handler.PullButton);
        Make.Button("btn_Pause", hud, handler.PauseButton);
        refs.CurrentSpeed = Make.Text("CurrentSpeed", hud, "0 Km/h");
        Make.Text("ExcellentJumpsResult", hud, "0");
        refs.WrongWayImage = Make.Image("WrongWay", hud, "wrong_way");
        refs.PerfectJumpImage = Make.Image("PerfectJump", hud, "perfect_jump");
        Animator banner = refs.PerfectJumpImage.gameObject.AddComponent<Animator>();
        banner.AddState("Idle");
        banner.AddState("PerfectJump");
        // Four bars kept inactive; index 0 is AIHorsebar1.
        refs.AIHorsesbar = Enumerable.Range(1, 4).Select(i => Inactive(Make.UI("AIHorsebar" + i, hud)).AddComponent<Scrollbar>()).ToArray();
        // 25 map-point groups, MapPoints0 to MapPoints24, as Group builds them.
        refs.MapPointsMainParent = Group(Make.UI("MiniMap", hud), i => Make.UI("MapPoints" + i, null));

        refs.jumpSucessEffect = Inactive(Make.Image("JumpSucessEffect", canvas, "stars").gameObject);
        refs.jumpSucessEffect.AddComponent<RotateEffect>();
        refs.LevelSucessfullEffect = Inactive(Make.UI("LevelSucessfullEffect", canvas));
        GameObject complete = Make.UI("LevelComplete", refs.LevelSucessfullEffect.transform, "LevelComplete");
        complete.AddComponent<CanvasGroup>();
        complete.AddComponent<LevelCompleteFade>();
        Make.Text("Title", complete.transform, "You win!");
        MovementEffect ribbon = Make.Image("Ribbon", refs.LevelSucessfullEffect.transform, "ribbon").gameObject.AddComponent<MovementEffect>();
        // The start point equals the ribbon's placed position, (0, 300), so the move starts where
        // it sits.
        ribbon.a = ribbon.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 300f);
        ribbon.aTob = true;
        ribbon.speed = 3f;

        refs.player_Preview_HUD = Inactive(Make.UI("player_Preview_HUD", canvas));
        PlayerPreviewHUDController previewHud = refs.player_Preview_HUD.AddComponent<PlayerPreviewHUDController>();
        previewHud.survivalModeText = Make.Text("PreviewHint", refs.player_Preview_HUD.transform);
        skip = Make.Button("btn_Skip", refs.player_Preview_HUD.transform, previewHud.SkipButton);
        skip.gameObject.AddComponent<ImageFader>().img = skip.GetComponent<Image>();

        refs.fake_Loading_Reference = Make.UI("FakeLoading", canvas);
        Make.Image("LoadingBackground", refs.fake_Loading_Reference.transform, "loading");
        Make.Text("LoadingText", refs.fake_Loading_Reference.transform, "Loading...");
        refs.FadeEffectImage = Make.Image("FadeEffect", canvas);
        Inactive(refs.FadeEffectImage.gameObject);
    }

    static void MainCamera()
    {
        // The camera starts 6 behind and 3 above the preview path's start at (10, 0, -50).
        GameObject cam = Make.World("Main Camera", new Vector3(10f, 3f, -56f), null, "MainCamera");
        cam.AddComponent<Camera>();
        // A trigger box with a kinematic body, so the camera raises trigger messages in the track
        // zones it passes.
        Make.Box(cam, Vector3.one, true);
        cam.AddComponent<Rigidbody>().isKinematic = true;
        CameraCollisionController collision = cam.AddComponent<CameraCollisionController>();
        collision.cameraBodyTransform = Make.World("CameraBody", cam.transform.position, cam.transform).transform;
        // The close-up sits 1 lower and 3 ahead of the camera, tilted 10 degrees down.
        collision.cameraBodyCloseUpTransform = Make.World("CloseUp", cam.transform.position + new Vector3(0f, -1f, 3f), cam.transform).transform;
        collision.cameraBodyCloseUpTransform.localEulerAngles = new Vector3(10f, 0f, 0f);
        CameraDistanceController distance = cam.AddComponent<CameraDistanceController>();
        distance.upperVal = 8f;
        // The lower bound matches the starting Variables.cameraDistance of 6.
        distance.lowerVal = 6f;
        cam.AddComponent<OcclusionController>();
        // The camera shakes as the race scene opens, then settles.
        Make.World("Shaker", cam.transform.position, collision.cameraBodyTransform).AddComponent<CameraShake>().shake = 1f;
    }

    static void Track(References refs)
    {
        // The ground is solid so that a mouse ray lands on it.
        Make.Box(Make.World("Ground", new Vector3(0f, -0.55f, 150f)), new Vector3(40f, 1f, 400f));
        // The ground's top is at y -0.05, just under the track objects standing at y 0.
        Make.World("Target", new Vector3(0f, 0f, 10f)).AddComponent<PlaceTargetWithMouse>();
        refs.wrongWayTriggerParent = Group(Make.World("WrongWayTriggers", Vector3.zero), i =>
        {
            // All 25 share one box: x -16 to -10, z 0 to 400, the strip the wrong way covers.
            GameObject zone = Make.World("WrongWay" + i, new Vector3(-13f, 1f, 200f));
            Make.Box(zone, new Vector3(6f, 4f, 400f), true);
            return zone;
        });

        Zone("TiltTutorialTrigger", 25f, 1f).AddComponent<TiltTutorial>();
        // Ten deep, z 55 to 65, around the hurdles at z 60.
        Zone("PerfectJumpZone", 60f, 10f).AddComponent<PerfectJump>();
        for (int i = 0; i < 5; i++)
        {
            // Hurdles share the stall lanes: x -6 to 6, 3 apart.
            GameObject hurdle = Make.World("Hurdle" + (i + 1), new Vector3(-6f + 3f * i, 0f, 60f), null, "JumpObstacle");
            // 1.6 wide in lanes 3 apart leaves a 1.4 gap; centred 0.6 up, each stands from y 0 to
            // 1.2.
            Make.Box(hurdle, new Vector3(1.6f, 1.2f, 0.4f)).center = new Vector3(0f, 0.6f, 0f);
            hurdle.AddComponent<HurdleEffectController>();
        }

        GameObject boxes = Zone("FallingBoxes", 90f, 2f);
        boxes.AddComponent<BoxesHurdleLogic>();
        boxes.AddComponent<IgnoreCollider>();
        for (int i = 0; i < 3; i++)
        {
            // Boxes over the lanes at x -6, 0 and 6, 2 past the zone's centre.
            GameObject box = Make.World("Box" + (i + 1), new Vector3(-6f + 6f * i, 4f, 92f), boxes.transform);
            Make.Box(box, Vector3.one);
            // Kinematic bodies ignore gravity, so the boxes hang at y 4 as placed.
            box.AddComponent<Rigidbody>().isKinematic = true;
        }

        // First lane, x -6; the 0.6-high box at y 0.3 lies from the ground up to 0.6.
        GameObject dash = Make.World("DashBoard", new Vector3(-6f, 0.3f, 110f));
        Make.Box(dash, new Vector3(2f, 0.6f, 0.5f));
        dash.AddComponent<Rigidbody>().isKinematic = true;
        dash.AddComponent<DashBoard>();

        GameObject birds = Zone("Birds", 130f, 4f);
        BirdsIdleToFlyAI flock = birds.AddComponent<BirdsIdleToFlyAI>();
        flock.birdsAnimators = Enumerable.Range(1, 2).Select(i =>
        {
            // Birds at x 6 and 12; the zone's 24 width reaches x 12, so the second bird sits on
            // its edge.
            GameObject bird = Make.World("Bird" + i, new Vector3(6f * i, 3f, 132f), birds.transform);
            Animator anim = bird.AddComponent<Animator>();
            anim.AddState("Idle");
            anim.AddState("Fly");
            Mesh(bird, "BirdRenderer").AddComponent<RendererScript>();
            return anim;
        }).ToArray();

        GameObject finish = Zone("Finish", FinishZ, 2f);
        finish.tag = "Finish";
        finish.AddComponent<LevelEndEffect>();
    }

    static void Scenery()
    {
        GameObject chains = Make.World("ChainSwing", new Vector3(0f, 6f, 150f));
        chains.AddComponent<Rotationcontroller>();
        Make.World("Chain", chains.transform.position, chains.transform);
        Make.World("Pendulum", new Vector3(4f, 6f, 160f)).AddComponent<RotationcontrollerPendulum>();
        GameObject snow = Make.World("Snow", new Vector3(0f, 10f, 7f));
        snow.AddComponent<SnowPositionController>();
        snow.AddComponent<ParticleSystem>().Play();
        foreach (string name in new[] { "Directional Light", "Finish Light" })
        {
            GameObject light = Make.World(name, new Vector3(0f, 20f, 0f));
            light.AddComponent<Light>();
            light.AddComponent<LowGraphics>();
        }

        // At y -0.1 the terrain lies just under the ground's top at -0.05.
        GameObject terrain = Make.World("Terrain", new Vector3(-50f, -0.1f, -50f));
        Terrain ground = terrain.AddComponent<Terrain>();
        ground.terrainData = new TerrainData { splatPrototypes = new[] { "grass", "dirt" }.Select(t => new SplatPrototype { texture = new Texture2D(1, 1) { name = t } }).ToArray() };
        SceneMaterialChanger changer = terrain.AddComponent<SceneMaterialChanger>();
        changer.terrainObject = ground;
        // Same count and order as the splat textures set above.
        changer.terrainTexturesSnow = new[] { "snow", "snow_dirt" }.Select(t => new Texture2D(1, 1) { name = t }).ToArray();

        GameObject spectator = Make.World("Spectator", new Vector3(14f, 0f, 40f));
        spectator.AddComponent<NavMeshAgent>();
        Mesh(spectator, "SpectatorRenderer").AddComponent<NavmeshAgentRendererScript>();
        GameObject barrier = Make.World("Barrier", new Vector3(-14f, 0f, 45f));
        barrier.AddComponent<NavMeshObstacle>();
        Mesh(barrier, "BarrierRenderer").AddComponent<NavmeshObstacleRendererScript>();
    }

    /// <summary>A trigger across the track at z, tall enough for the camera to pass through it.</summary>
    static GameObject Zone(string name, float z, float depth)
    {
        GameObject zone = Make.World(name, new Vector3(0f, 0f, z));
        // 24 wide covers x -12 to 12, past the outer lanes at ±6; 6 high around y 2 covers y -1 to
        // 5, holding the camera's box at y 2.5 to 3.5.
        Make.Box(zone, new Vector3(24f, 6f, depth), true).center = new Vector3(0f, 2f, 0f);
        return zone;
    }

    /// <summary>One group per level: 24 levels, and the last for the elimination race.</summary>
    static Transform Group(GameObject parent, System.Func<int, GameObject> child)
    {
        // Children 0 to 24 are built unparented and moved under parent with their world position
        // kept.
        for (int i = 0; i < 25; i++)
            child(i).transform.SetParent(parent.transform, true);
        return parent.transform;
    }

    static GameObject Mesh(GameObject owner, string name)
    {
        GameObject go = Make.World(name, owner.transform.position, owner.transform);
        go.AddComponent<MeshRenderer>();
        return go;
    }

    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static GameObject Effect(string name)
    {
        GameObject go = Make.World(name, Vector3.zero);
        go.AddComponent<ParticleSystem>().Play();
        return go;
    }

    static GameObject Player()
    {
        GameObject player = Make.World("Player", Vector3.zero, null, "Player");
        Make.Box(player, new Vector3(1f, 2f, 2f)).center = Vector3.up;
        player.AddComponent<Rigidbody>().isKinematic = true;
        Animator anim = player.AddComponent<Animator>();
        anim.AddState("Idle", new Idle());
        anim.AddState("Walk", new Walk());
        anim.AddState("Run", new Run());
        anim.AddState("SlowRun", new SlowRun());
        anim.AddState("FastRun", new FastRun());
        anim.AddState("Jump", new Jump());
        anim.AddState("PlayerJump", new PlayerJump());
        anim.AddState("Lose", new Lose());
        anim.AddState("Win");
        anim.AddState("Death", new Death());
        player.AddComponent<PlayerController>();
        player.AddComponent<PlayerAnimation>();
        player.AddComponent<PlayerEffectsController>().runEffect = Make.World("RunDust", Vector3.zero, player.transform).AddComponent<ParticleSystem>();
        player.AddComponent<PlayerCollisionManager>();
        player.AddComponent<PlayerAIController>();
        player.AddComponent<PlayerJumpSetter>();
        Skins(player);
        return player;
    }

    static GameObject Rival()
    {
        GameObject rival = Make.World("AINPC", Vector3.zero, null, "AINPC");
        // A trigger, unlike the player's solid box.
        Make.Box(rival, new Vector3(1f, 2f, 2f), true).center = Vector3.up;
        rival.AddComponent<Rigidbody>().isKinematic = true;
        Animator anim = rival.AddComponent<Animator>();
        anim.AddState("Idle", new Idle());
        anim.AddState("Run", new Run());
        anim.AddState("Jump", new Jump());
        rival.AddComponent<AINPC>();
        Skins(rival);
        GameObject rider = Make.World("Rider", Vector3.up, rival.transform);
        rider.AddComponent<AIRiderAnimationReciever>();
        Animator kick = rider.AddComponent<Animator>();
        kick.AddState("Idle");
        kick.AddState("Kick");
        kick.AddEvent("Kick", "OnKickAnimation");
        return rival;
    }

    /// <summary>The horse's body (EmptyBody) with its skinned parts and five skins for each.</summary>
    static void Skins(GameObject horse)
    {
        Transform body = Make.World("EmptyBody", Vector3.zero, horse.transform).transform;
        TextureHandler skins = horse.AddComponent<TextureHandler>();
        SkinnedMeshRenderer Part(string name) => Make.World(name, Vector3.zero, body).AddComponent<SkinnedMeshRenderer>();
        // Five materials per part, named with 1 to 5, so skin index 0 uses "hair1", "saddle1" and
        // so on.
        Material[] Set(string name) => Enumerable.Range(1, 5).Select(i => Make.Material(name + i)).ToArray();
        skins.materialPonyHair = Set("hair");
        skins.RendererHair = new[] { Part("Mane") };
        skins.materialPonyMount = Set("saddle");
        skins.RendererMount = new[] { Part("Saddle") };
        skins.materialPonyBody = Set("pony");
        skins.RendererPonyBody = Part("Pony");
        skins.materialJockey = Set("jockey");
        skins.RendererJockey = Part("Jockey");
    }

    static GameObject PauseMenu()
    {
        GameObject menu = Make.UI("PauseMenu", null, "LevelExit");
        Resume resume = menu.AddComponent<Resume>();
        Make.Text("Title", menu.transform, "Paused");
        // FindWithTag returns only active objects, so the race HUD must be present and active when
        // the pause menu is built.
        Make.Button("btn_Resume", menu.transform, resume.resumeGame, GameObject.FindWithTag("Hud").GetComponent<EventHandlerHUD>().ResumeButton);
        return menu;
    }

    static GameObject TiltPopup()
    {
        GameObject popup = Make.UI("TiltTutorial", null);
        popup.AddComponent<ButtonsFunctions>();
        Make.Image("TiltHand", popup.transform, "tilt_hand");
        Make.Text("Hint", popup.transform, "Tilt your device to steer");
        return popup;
    }

    static GameObject Revive()
    {
        GameObject popup = Make.UI("Revive", null, "Revive");
        ReviveListener listener = popup.AddComponent<ReviveListener>();
        Make.Text("Title", popup.transform, "Watch a video to race again?");
        // The countdown shows 10 and the fill bar starts empty.
        listener.countDownText = Make.Text("CountDown", popup.transform, "10");
        listener.fillBar = Make.Image("FillBar", popup.transform, "fill_bar");
        listener.fillBar.fillAmount = 0f;
        Make.Button("btn_Revive", popup.transform, listener.ReviveButton);
        Make.Button("btn_Cancel", popup.transform, listener.CancelButton);
        return popup;
    }
}
