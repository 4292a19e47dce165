/*
 * Drives the menu scene through typed commands and checks what the game prints, logs and stores.
 * Each test starts with Play.Fresh, which points GAME_DATA_DIR at a new temporary folder before
 * launching, so saved prefs never carry over between tests. Commands go through Play.Type, and
 * "show" returns an object's printed state as text; an empty result is treated as the object being
 * gone. Statics such as Variables, UserPrefs and GameManager.Instance are shared across tests,
 * which the assembly-wide setting in Play keeps from running in parallel.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The menu scene played through typed commands.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// Returns the text printed for the named object; tests compare it with "" to check that a menu
    /// or popup has closed.
    /// </summary>
    static string Show(string name)
    {
        return Play.Type("show " + name);
    }

    /// <summary>
    /// Two seconds outlasts the splash, as LaunchAndMenus checks, and the one-second wait after
    /// choosing normal mode lets the level buttons such as Level1 take clicks.
    /// </summary>
    static void ToLevelMenu()
    {
        Play.Type("wait 2", "click btn_NormalMode", "wait 1");
    }

    [Fact]
    public void LaunchAndMenus()
    {
        // The "1000" goes into GAME_MEMORY_MB, and with that figure the quality level is expected
        // to be 0 once the splash has passed.
        Play.Fresh("menu", "1000");
        // Straight after launch, with no wait typed yet, the splash is fully opaque.
        Assert.Contains("Splash alpha=1", Show("Canvas"));
        Play.Type("wait 2");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.True(Play.Logged("Music: MENUSOUND") && Play.Logged("Ad: interstitial shown"));
        Assert.DoesNotContain("Splash", Show("Canvas"));
        Assert.Contains("btn_DoubleBetMode", Show("ModeMenu"));
        Play.Type("click btn_EliminationMode", "wait 1");
        Assert.Equal(Variables.ModeType.EliminationMode, Variables.currentModeType);
        // Choosing a mode closes the mode menu entirely rather than hiding it in place.
        Assert.Equal("", Show("ModeMenu"));
        // New data has no stars earned, so the stars show fully opaque with a fill of 0.
        Assert.Contains("Stars alpha=1 fill=0", Show("Level1"));
        Assert.Equal(new Vector3(1353, 97, 23), GameObject.Find("Levels").transform.position);
        Play.Type("click btn_Back", "wait 1");
        Assert.Equal("", Show("MainMenu"));
        // The loading screen is checked 0.2 seconds after Begin, before the scene change that
        // LevelBriefing sees after another 0.4 seconds.
        Play.Type("click btn_NormalMode", "wait 1", "click Level1", "click btn_Begin", "wait 0.2");
        string loading = Show("LoadingScreen");
        Assert.Contains("Any Purchase will remove ads", loading);
        // This passes if any one of Constants.TIPS appears, so it holds whichever tip is chosen.
        Assert.Contains(Constants.TIPS, tip => loading.Contains(tip));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PopupsByState()
    {
        Play.Fresh("menu");
        ToLevelMenu();
        Play.Type("click btn_Settings");
        Assert.Contains("LevelSettings [LevelSettings]", Show("LevelSettings"));
        // Opening the store from the settings popup closes settings and switches the game state to
        // STORE.
        Play.Type("click btn_Store");
        Assert.Equal("", Show("LevelSettings"));
        Assert.Contains("StoreMenu [StoreMenu]", Show("StoreMenu"));
        Assert.Equal(GameManager.GameState.STORE, GameManager.Instance.GetCurrentGameState());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void RateUsAfterTwoRaces()
    {
        Play.Fresh("menu");
        Play.Type("wait 2");
        // Entering GAMEPLAY twice stands for two races; returning to MAINMENU then brings up the
        // rate-us popup about a second later.
        GameManager.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
        GameManager.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
        GameManager.Instance.ChangeState(GameManager.GameState.MAINMENU);
        Play.Type("wait 1.1");
        Assert.Contains("RateUsConfirmation [RateUsConfirmation]", Show("RateUsConfirmation"));
        Play.Type("click btn_Ok");
        Assert.Equal("", Show("RateUsConfirmation"));

        // The next state's change takes each of these popups away.
        GameManager.Instance.ChangeState(GameManager.GameState.PAUSED);
        // The PAUSED state brings up the parking popup at once, with no wait.
        Assert.Contains("Parking achieved", Show("ParkingAchieved"));
        GameManager.Instance.ChangeState(GameManager.GameState.RATEUS);
        // The short wait lets the RATEUS change replace the parking popup with the rate-us one.
        Play.Type("wait 0.1");
        Assert.Equal("", Show("ParkingAchieved"));
        Assert.Contains("Rate us", Show("RateUsConfirmation"));
        GameManager.Instance.ChangeState(GameManager.GameState.MAINMENU);
        Play.Type("wait 0.1");
        Assert.Equal("", Show("RateUsConfirmation"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Settings()
    {
        Play.Fresh("menu");
        ToLevelMenu();
        Play.Type("click btn_Settings", "wait 1");
        Assert.Contains("sprite=sound-on", Show("SoundToggle"));
        // All four settings changes go in one command list with no waits between them.
        Play.Type("click SoundToggle", "click MusicToggle", "scroll TiltSensitivity 0.8", "click Privacy Policy");
        Assert.Contains("sprite=sound-off", Show("SoundToggle"));
        Assert.Contains("sprite=music-off", Show("MusicToggle"));
        Assert.True(Play.Logged("Sound muted") && Play.Logged("Music muted") && Play.Logged("OpenURL http://www.brilaro.com/privacy"));
        Assert.Equal(0, PlayerPrefs.GetInt("isSound"));
        Assert.Equal(0, PlayerPrefs.GetInt("isMusic"));
        // The third argument compares to 3 decimal places, so 0.8 stored as a float still matches.
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("SenstivityValue"), 3);
        // Cancel closes settings and leaves the state at MAINMENU, unlike the store button.
        Play.Type("click btn_Cancel");
        Assert.Equal("", Show("LevelSettings"));
        Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FreeCoinsByVideo()
    {
        Play.Fresh("menu");
        ToLevelMenu();
        Play.Type("click btn_FreeCoins");
        // With ads on, one free-coins video credits 200 straight away, both on the label and in
        // the saved totalCoins.
        Assert.Contains("text=\"200\"", Show("lbl_TotalCoins"));
        Assert.Equal(200, PlayerPrefs.GetInt("totalCoins"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void NoAdToGive()
    {
        // ads: false sets GAME_ADS to "0", so no video is available.
        Play.Fresh("menu", ads: false);
        ToLevelMenu();
        Play.Type("click btn_FreeCoins");
        Assert.Contains("No video", Show("AdNotAvailable"));
        // The failed video hides the unlock panel behind AdFailPanel, and Ok brings the unlock
        // panel back; no coins are given and Level2 stays locked.
        Play.Type("click btn_Close", "click Level2", "click btn_WatchVideo");
        Assert.Equal("", Show("AdNotAvailable"));
        Assert.Equal("", Show("UnlockPanel"));
        Assert.Contains("btn_Ok", Show("AdFailPanel"));
        Play.Type("click btn_Ok");
        Assert.Contains("btn_UnlockLevel", Show("UnlockPanel"));
        Assert.Equal(0, UserPrefs.totalCoins);
        Assert.Contains("Lock", Show("Level2"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LockedLevel()
    {
        Play.Fresh("menu");
        ToLevelMenu();
        Play.Type("click Level2", "click btn_WatchVideo");
        Assert.DoesNotContain("Lock", Show("Level2"));
        // Three free-coins videos give 3 × 200 = 600 coins; after Level3 is unlocked 100 remain,
        // so the unlock costs 500. Only level 3 appears in unlockLevelsArrays, not level 2, which
        // was unlocked by video.
        Play.Type("click btn_FreeCoins", "click btn_FreeCoins", "click btn_FreeCoins", "click Level3", "wait 1");
        Assert.Contains("group=0.9", Show("LockedLevelSkip"));
        Play.Type("click btn_UnlockLevel");
        Assert.Equal("", Show("LockedLevelSkip"));
        Assert.DoesNotContain("Lock", Show("Level3"));
        Assert.Contains("LevelUnlockEffect", Engine.Show());
        Assert.Equal(100, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal("3", PlayerPrefs.GetString("unlockLevelsArrays"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void OutOfCoins()
    {
        Play.Fresh("menu");
        ToLevelMenu();
        // With 0 coins, the unlock replaces the skip panel with the out-of-coins popup and the
        // level stays locked.
        Play.Type("click Level2", "click btn_UnlockLevel");
        Assert.Equal("", Show("LockedLevelSkip"));
        Assert.Contains("Not enough coins", Show("LevelOutOfCoins"));
        Assert.Contains("Lock", Show("Level2"));
        Play.Type("click btn_Ok");
        Assert.Equal("", Show("LevelOutOfCoins"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LevelBriefing()
    {
        Play.Fresh("menu");
        ToLevelMenu();
        Play.Type("click Level1");
        Assert.Contains("text=\"Tutorial Level\"", Show("LevelObjective"));
        Play.Type("click btn_Cancel");
        Assert.Contains("state=SlideOut", Show("Panel"));
        // Level2 is unlocked by video and then clicked again to open its briefing with two mission
        // texts.
        Play.Type("wait 1", "click Level2", "click btn_WatchVideo", "click Level2");
        Assert.Contains("text=\"Jump all obstacles\"", Show("MissionText"));
        Assert.Contains("text=\"Defeat all opponents\"", Show("MissionText2"));
        Play.Type("click btn_Begin", "wait 0.2");
        Assert.Contains("FadingImage", Show("FaddingMenu"));
        Assert.Equal("", Show("MainMenu"));
        // Picking Level2 stores currentLevel as 1, so the stored level index counts from 0.
        Assert.Equal(1, UserPrefs.currentLevel);
        Play.Type("wait 0.4");
        Assert.Equal("Race", SceneManager.GetActiveScene().name);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Store()
    {
        Play.Fresh("menu");
        ToLevelMenu();
        // Package1 is logged as unpaid, so the coins stay at the 200 from the video and no
        // thank-you appears, while remove-ads still sets isIgnoreAds to 1.
        Play.Type("click btn_FreeCoins", "click btn_Store", "click btn_RemoveAds", "click btn_Package1");
        Assert.Contains("text=\"200\"", Show("lbl_Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("isIgnoreAds"));
        Assert.True(Play.Logged("purchase com.brilaro.horse.racing.derby2016.package1 unpaid"));
        Assert.Equal("", Show("LevelThankyou"));
        Play.Type("click btn_Back");
        Assert.Equal("", Show("StoreMenu"));
        Assert.Contains("btn_NormalMode", Show("ModeMenu"));
        // Back from the store returns to the mode menu, so normal mode must be chosen again to
        // reach the level buttons.
        ToLevelMenu();
        // After this call the next package purchase is expected to go through: the store closes,
        // the thank-you shows and hasPurchased is set.
        AppStore.AnswerNextPaid();
        Play.Type("click btn_Store", "click btn_Package2");
        Assert.Equal("", Show("StoreMenu"));
        Assert.Contains("Thank you", Show("LevelThankyou"));
        Assert.True(UserPrefs.hasPurchased);
        Play.Type("click btn_Ok");
        Assert.Equal("", Show("LevelThankyou"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SavedProgressOutlastsRestart()
    {
        Play.Fresh("menu");
        ToLevelMenu();
        Play.Type("click btn_FreeCoins", "click Level2", "click btn_WatchVideo", "click btn_Settings", "wait 1",
            "click SoundToggle", "scroll TiltSensitivity 0.3");
        // Two stars won on level 2, as a race would save them.
        UserPrefs.LevelsStars[1] = 2;
        // Host.Launch, unlike Play.Fresh, leaves GAME_DATA_DIR as it is, so the relaunch reads the
        // same saved data.
        UserPrefs.Save();
        Host.Launch("menu");
        ToLevelMenu();
        Play.Type("wait 1");
        Assert.Contains("text=\"200\"", Show("lbl_TotalCoins"));
        Assert.DoesNotContain("Lock", Show("Level2"));
        // Two stars give a partial fill; the pattern accepts any fill from 0.1 to 0.6 rather than
        // one exact value.
        Assert.Matches("fill=0\\.[1-6]", Show("Level2"));
        Play.Type("click btn_Settings", "wait 1");
        Assert.Contains("sprite=sound-off", Show("SoundToggle"));
        Assert.Contains("value=0.3", Show("TiltSensitivity"));
        Play.Type("click btn_Store");
        Assert.Contains("text=\"200\"", Show("lbl_Coins"));
        Assert.Empty(Engine.Errors);
    }
}
