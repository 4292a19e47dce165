using System;
using UnityEngine;

/// <summary>
/// The player's saved choices and progress, kept through PlayerPrefs. currentLevel, currentEpisode
/// and playerID are the run's selection and are not saved.
/// </summary>
public static class UserPrefs
{
    /// <summary>
    /// Indexed alike by player 0 to 4: the unlock state, speed and stamina of one entry share an
    /// index, and only entry 0 starts unlocked.
    /// </summary>
    public static int totalCoins;
    public static int currentLevel;
    public static int currentEpisode = 1;
    public static int playerID;

    // One episode of 24 levels; the first level is open from the start.
    public static int[] LevelsStars = new int[24];
    public static int[] unlockLevelsArrays = { 1 };

    public static bool[] playerUnlockArray = { true, false, false, false, false };
    public static int[] playerSpeed = { 5, 6, 6, 7, 8 };
    public static int[] playerStamina = { 5, 5, 6, 6, 7 };

    public static bool isSound = true;
    public static bool isMusic = true;
    public static float SenstivityValue = 0.5f;

    public static bool isRatesUS;
    public static bool isIgnoreAds;
    public static bool hasPurchased;
    public static bool hasRestored;
    public static string doubleBetModeTime = "";

    /// <summary>
    /// A key that was never saved keeps the value the field already holds.
    /// </summary>
    public static void Load()
    {
        totalCoins = PlayerPrefs.GetInt("totalCoins", totalCoins);
        LevelsStars = LoadInts("LevelsStars", LevelsStars);
        unlockLevelsArrays = LoadInts("unlockLevelsArrays", unlockLevelsArrays);
        // Booleans go through the int list as 1 and 0, so the starting array saves as "1,0,0,0,0";
        // any nonzero entry loads as true.
        playerUnlockArray = Array.ConvertAll(LoadInts("playerUnlockArray", Array.ConvertAll(playerUnlockArray, Convert.ToInt32)), Convert.ToBoolean);
        isSound = PlayerPrefs.GetInt("isSound", isSound ? 1 : 0) == 1;
        isMusic = PlayerPrefs.GetInt("isMusic", isMusic ? 1 : 0) == 1;
        SenstivityValue = PlayerPrefs.GetFloat("SenstivityValue", SenstivityValue);
        isRatesUS = PlayerPrefs.GetInt("isRatesUS", isRatesUS ? 1 : 0) == 1;
        isIgnoreAds = PlayerPrefs.GetInt("isIgnoreAds", isIgnoreAds ? 1 : 0) == 1;
        hasPurchased = PlayerPrefs.GetInt("hasPurchased", hasPurchased ? 1 : 0) == 1;
        hasRestored = PlayerPrefs.GetInt("hasRestored", hasRestored ? 1 : 0) == 1;
        doubleBetModeTime = PlayerPrefs.GetString("doubleBetModeTime", doubleBetModeTime);
    }

    public static void Save()
    {
        PlayerPrefs.SetInt("totalCoins", totalCoins);
        SaveInts("LevelsStars", LevelsStars);
        SaveInts("unlockLevelsArrays", unlockLevelsArrays);
        SaveInts("playerUnlockArray", Array.ConvertAll(playerUnlockArray, Convert.ToInt32));
        PlayerPrefs.SetInt("isSound", isSound ? 1 : 0);
        PlayerPrefs.SetInt("isMusic", isMusic ? 1 : 0);
        PlayerPrefs.SetFloat("SenstivityValue", SenstivityValue);
        PlayerPrefs.SetInt("isRatesUS", isRatesUS ? 1 : 0);
        PlayerPrefs.SetInt("isIgnoreAds", isIgnoreAds ? 1 : 0);
        PlayerPrefs.SetInt("hasPurchased", hasPurchased ? 1 : 0);
        PlayerPrefs.SetInt("hasRestored", hasRestored ? 1 : 0);
        PlayerPrefs.SetString("doubleBetModeTime", doubleBetModeTime);
        // Writes the keys to disk now instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }

    static int[] LoadInts(string key, int[] values)
    {
        string saved = PlayerPrefs.GetString(key, "");
        // Without a saved string the passed array comes back as is. Otherwise the result takes the
        // saved count, not the field's size, and a non-number entry makes int.Parse throw.
        return saved == "" ? values : Array.ConvertAll(saved.Split(','), int.Parse);
    }

    static void SaveInts(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", values));
    }
}
