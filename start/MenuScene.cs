using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using State = GameManager.GameState;

/// <summary>
/// The menu scene and the menu's popups.
/// </summary>
public static class MenuScene
{
    /// <summary>
    /// Build reads "Effects/LevelUnlockEffect" through Resources.Load, so this must run before the
    /// scene is built.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("Menu", Build);
        Resources.Register("uGUIMenus/LockedLevelSkip", LockedLevelSkip);
        Resources.Register("uGUIMenus/LevelOutOfCoins", () => Notice("LevelOutOfCoins", "LevelOutOfCoins", "Not enough coins"));
        Resources.Register("uGUIMenus/RateUsConfirmation", () => Notice("RateUsConfirmation", "RateUsConfirmation", "Enjoying the race? Rate us"));
        Resources.Register("uGUIMenus/LevelUnlockEpisode", () => Notice("LevelUnlockEpisode", "LevelUnlockEpisode", "New episode unlocked"));
        Resources.Register("uGUIMenus/ParkingAchieved", () => Notice("ParkingAchieved", "ParkingAchieved", "Parking achieved"));
        Resources.Register("uGUIMenus/LevelSettings", LevelSettings);
        Resources.Register("uGUIMenus/LevelThankyou", LevelThankyou);
        Resources.Register("uGUIMenus/StoreMenu", StoreMenu);
        Resources.Register("uGUIMenus/AdNotAvailable", AdNotAvailable);
        Resources.Register("uGUIMenus/LevelObjective", LevelObjective);
        Resources.Register("Referrer", Referrer);
        Resources.Register("Effects/LevelUnlockEffect", UnlockEffect);
    }

    /// <summary>A root object holding one script.</summary>
    static T Root<T>() where T : Component
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    /// <summary>A button carrying its own copy of the listener script, wired to it.</summary>
    static T Own<T>(string name, Transform parent, Func<T, UnityAction> method, string tag = null) where T : Component
    {
        Button button = Make.Button(name, parent);
        // Unity throws when a tag is not defined in the project, so any tag given here must exist
        // there.
        if (tag != null)
            button.gameObject.tag = tag;
        // Each call adds a separate listener on the button's own object, so the five settings
        // buttons hold five listeners.
        T listener = button.gameObject.AddComponent<T>();
        button.onClick.AddListener(method(listener));
        return listener;
    }

    static void Build()
    {
        // AddComponent runs Awake at once on an active object, so these managers are set up before
        // the menu manager is added.
        Root<GameManager>();
        Root<SoundManager>();
        Root<AdsManager>();
        Root<GAManager>();
        Root<SubMenuManager>();
        Root<FadeInOut>();
        MenuManager menus = Root<MenuManager>();
        Make.World("Main Camera", new Vector3(0f, 2f, -6f), null, "MainCamera").AddComponent<Camera>();
        Root<DeviceSpecificationCheck>();
        Root<SwitchScene>();
        Root<ScreenShot>();
        Referrer();
        MenuHorse();

        Transform canvas = Make.UI("Canvas", null).transform;
        GameObject modes = Make.UI("ModeMenu", canvas);
        Make.Text("lbl_Title", modes.transform, "Choose a mode");
        // The mode goes as an int: NormalMode is 0, EliminationMode 1, DoubleBetMode 2.
        Make.Button("btn_NormalMode", modes.transform, () => menus.OnModeBtnClick((int)Variables.ModeType.NormalMode));
        Make.Button("btn_EliminationMode", modes.transform, () => menus.OnModeBtnClick((int)Variables.ModeType.EliminationMode));
        Make.Button("btn_DoubleBetMode", modes.transform, () => menus.OnModeBtnClick((int)Variables.ModeType.DoubleBetMode));

        // The level menu: a screen that the scene holds inactive until the menu manager shows it.
        GameObject main = Make.UI("MainMenu", canvas, "MainMenu");
        // Scripts added while it is inactive get Awake only when it is first shown.
        main.SetActive(false);
        LevelSelectionListener levelMenu = main.AddComponent<LevelSelectionListener>();
        // The text is read once, here; it shows the saved coins only if UserPrefs.Load has run
        // before the scene is built.
        Make.Text("lbl_TotalCoins", main.transform, UserPrefs.totalCoins.ToString(), "TotalCoins");
        Make.Button("btn_FreeCoins", main.transform, levelMenu.onFreeBtnClick);
        Make.Button("btn_Back", main.transform, levelMenu.onBackBtnClick);
        Make.Button("btn_Settings", main.transform, () => menus.OnStateBtnClick((int)State.LEVELSETTINGS));
        Make.Button("btn_Store", main.transform, () => menus.OnStateBtnClick((int)State.STORE));
        GameObject levels = Make.UI("Levels", main.transform, "LevelSelectionMenu");
        LevelSelectionMenuListener levelButtons = levels.AddComponent<LevelSelectionMenuListener>();
        GameObject[] locks = new GameObject[24];
        levelMenu.BrightStarsForAllLevels = new Image[24];
        // 24 buttons, one per entry of UserPrefs.LevelsStars; names count from 1, level indexes
        // from 0.
        for (int i = 0; i < 24; i++)
        {
            // A fresh copy per pass; capturing i itself would hand every button the loop's final
            // value, 24.
            int level = i;
            Transform button = Make.Button("Level" + (i + 1), levels.transform, () => levelButtons.OnLevelBtnClick(level)).transform;
            levelMenu.BrightStarsForAllLevels[i] = Make.Image("Stars", button, "stars-bright");
            // Every level starts with no stars drawn.
            levelMenu.BrightStarsForAllLevels[i].fillAmount = 0f;
            locks[i] = Make.Image("Lock", button, "lock").gameObject;
        }
        Make.Set(levelButtons, "levelLocks", locks);
        Make.Set(main.AddComponent<LevelScroller>(), "levelContainer", levels.transform);

        GameObject loading = Make.UI("LoadingScreen", canvas);
        loading.SetActive(false);
        loading.AddComponent<LoadingScreen>();
        Make.Text("lbl_Loading", loading.transform, "Loading...");
        LoadingMenuAdLabel adLabel = loading.AddComponent<LoadingMenuAdLabel>();
        adLabel.labelBG = Make.Image("AdLabelBG", loading.transform, "label-bg").gameObject;
        adLabel.AdText = Make.Text("lbl_Ad", adLabel.labelBG.transform);
        loading.AddComponent<TipLoader>().lbl_Tip = Make.Text("lbl_Tip", loading.transform);

        // Paired by index with menuStates: ModeMenu goes with MODESELECTION, MainMenu with
        // MAINMENU.
        Make.Set(menus, "menus", new[] { modes, main });
        Make.Set(menus, "menuStates", new[] { State.MODESELECTION, State.MAINMENU });
        Make.Set(menus, "loadingScreen", loading);

        GameObject fading = Make.UI("FaddingMenu", canvas);
        fading.AddComponent<FaddingMenu>().FadingImage = Make.Image("FadingImage", fading.transform, "black").gameObject;
        // Later canvas children draw over earlier ones, so the splash covers the menus and only
        // the FPS label sits above it.
        Make.Image("Splash", canvas, "splash").gameObject.AddComponent<FakeSplashMainMenu>();
        Make.Text("lbl_FPS", canvas).gameObject.AddComponent<CSharpFPS>();
    }

    /// <summary>
    /// The horse that runs across the menu and jumps the hurdle ahead of it.
    /// </summary>
    static void MenuHorse()
    {
        GameObject horse = Make.World("MenuHorse", new Vector3(-3f, 0f, 0f));
        Animator animator = horse.AddComponent<Animator>();
        animator.AddState("Run", new Run());
        animator.AddState("Jump", new Jump());
        animator.AddEvent("Run", "playDustEffect");
        horse.AddComponent<SelectionMenuAINPC>().speed = 4f;
        horse.AddComponent<MenuPlayerController>().runningEffect =
            Make.World("Dust", horse.transform.position, horse.transform).AddComponent<ParticleSystem>();
        Make.Box(horse, new Vector3(1f, 2f, 2f));
        horse.AddComponent<Rigidbody>().isKinematic = true;
        GameObject detection = Make.World("ObstacleDetection", horse.transform.position, horse.transform);
        detection.AddComponent<SelectionMenuObstacleDetection>();
        // The box spans 1.5 to 2.5 ahead of the horse, so it reaches the hurdle's near face at z
        // 9.75 once the horse is at z 7.25.
        Make.Box(detection, new Vector3(1f, 1f, 1f), true).center = new Vector3(0f, 0.5f, 2f);
        // Trigger messages need a Rigidbody on one side; the hurdle has none, so the detector
        // carries its own.
        detection.AddComponent<Rigidbody>().isKinematic = true;
        Make.Box(Make.World("Hurdle", new Vector3(-3f, 0f, 10f), null, "JumpObstacle"), new Vector3(2f, 1f, 0.5f));
    }

    static GameObject Referrer()
    {
        ReferenceScript referrer = Make.World("Referrer", Vector3.zero, null, "Referrer").AddComponent<ReferenceScript>();
        // Order is sound on, sound off, music on, music off; anything reading these by index
        // depends on it.
        Make.Set(referrer, "sprites", new[] { Make.Sprite("sound-on"), Make.Sprite("sound-off"), Make.Sprite("music-on"), Make.Sprite("music-off") });
        Make.Set(referrer, "effect", Resources.Load("Effects/LevelUnlockEffect"));
        return referrer.gameObject;
    }

    static GameObject UnlockEffect()
    {
        GameObject effect = Make.World("LevelUnlockEffect", Vector3.zero);
        effect.AddComponent<ParticleSystem>().Play();
        effect.AddComponent<DestroyParticles>();
        return effect;
    }

    /// <summary>A popup with a message whose ok button hides it.</summary>
    static GameObject Notice(string name, string tag, string message)
    {
        GameObject root = Make.UI(name, null, tag);
        Make.Text("lbl_Message", root.transform, message);
        // The popup is hidden, not destroyed.
        Make.Button("btn_Ok", root.transform, () => root.SetActive(false));
        return root;
    }

    static GameObject LockedLevelSkip()
    {
        GameObject root = Make.UI("LockedLevelSkip", null, "LockedLevelSkip");
        root.AddComponent<CanvasGroup>().alpha = 0f;
        LockedLevelSkip skip = root.AddComponent<LockedLevelSkip>();
        Transform unlock = Make.UI("UnlockPanel", root.transform).transform;
        Make.Text("lbl_Message", unlock, "Unlock this level for 500 coins or watch a video");
        Make.Button("btn_Cancel", unlock, skip.OnBtnCancel);
        Make.Button("btn_WatchVideo", unlock, skip.OnBtnWatchVideo);
        Make.Button("btn_UnlockLevel", unlock, skip.OnBtnUnlockLevel);
        Transform adFail = Make.UI("AdFailPanel", root.transform).transform;
        Make.Text("lbl_Message", adFail, "No video to watch right now");
        Make.Button("btn_Ok", adFail, skip.OnAdFailBtnOk);
        Make.Set(skip, "unlockPanel", unlock.gameObject);
        Make.Set(skip, "adFailPanel", adFail.gameObject);
        return root;
    }

    static GameObject LevelSettings()
    {
        Transform root = Make.UI("LevelSettings", null, "LevelSettings").transform;
        Own<LevelSettingsListener>("SoundToggle", root, l => l.BtnOnClick, "btnSound");
        Own<LevelSettingsListener>("MusicToggle", root, l => l.BtnOnClick, "btnMusic");
        Own<LevelSettingsListener>("RecordingToggle", root, l => l.BtnOnClick);
        Own<LevelSettingsListener>("Privacy Policy", root, l => l.BtnOnClick);
        Own<LevelSettingsListener>("btn_Cancel", root, l => l.BtnOnClick);
        Scrollbar bar = Make.UI("TiltSensitivity", root).AddComponent<Scrollbar>();
        LevelSettingsListener tilt = bar.gameObject.AddComponent<LevelSettingsListener>();
        tilt.scrollBar = bar;
        // The new value is dropped; TiltSensitivityChanged reads it from scrollBar, which is set
        // on the line above before any change can arrive.
        bar.onValueChanged.AddListener(value => tilt.TiltSensitivityChanged());
        return root.gameObject;
    }

    static GameObject StoreMenu()
    {
        Transform root = Make.UI("StoreMenu", null, "StoreMenu").transform;
        Make.Text("lbl_Coins", root, "", "lbl_CoinsStoreMenu");
        Own<StoreMenuListener>("btn_Back", root, l => l.BtnOnClick);
        Own<StoreMenuListener>("btn_RemoveAds", root, l => l.Removeads);
        for (int i = 1; i <= 2; i++)
        {
            Button buy = Make.Button("btn_Package" + i, root);
            AppStoreButton product = buy.gameObject.AddComponent<AppStoreButton>();
            product.productId = "com.brilaro.horse.racing.derby2016.package" + i;
            // GameManager.Instance must exist when the store is built; the menu scene adds it
            // first thing in Build.
            product.PurchaseResult += GameManager.Instance.PurchaseProductResult;
            buy.onClick.AddListener(product.Buy);
        }
        return root.gameObject;
    }

    static GameObject LevelThankyou()
    {
        GameObject root = Make.UI("LevelThankyou", null, "LevelThankyou");
        LevelThankyouListener thanks = root.AddComponent<LevelThankyouListener>();
        Make.Text("lbl_Message", root.transform, "Thank you for your purchase");
        Make.Button("btn_Ok", root.transform, thanks.OnOkBtnClick);
        return root;
    }

    static GameObject LevelObjective()
    {
        GameObject root = Make.UI("LevelObjective", null);
        LevelObjectiveListener objective = root.AddComponent<LevelObjectiveListener>();
        Transform panel = Make.UI("Panel", root.transform).transform;
        objective.PanelAnimator = panel.gameObject.AddComponent<Animator>();
        objective.PanelAnimator.AddState("SlideIn");
        objective.PanelAnimator.AddState("SlideOut");
        objective.MissionText = Make.Text("MissionText", panel);
        objective.MissionText2 = Make.Text("MissionText2", panel);
        Make.Button("btn_Begin", panel, objective.onBeginBtnClick);
        Make.Button("btn_Cancel", panel, objective.onCancelBtnClick);
        return root;
    }

    static GameObject AdNotAvailable()
    {
        GameObject root = Make.UI("AdNotAvailable", null);
        AdNotAvailableListener notice = root.AddComponent<AdNotAvailableListener>();
        Make.Text("lbl_Message", root.transform, "No video to watch right now");
        Make.Button("btn_Close", root.transform, notice.onCloseBtnClick);
        return root;
    }
}
