/// <summary>
/// Values shared between the scripts for the current run.
/// </summary>
public static class Variables
{
    /// <summary>
    /// The menu passes these as ints to OnModeBtnClick, so reordering them changes which mode each
    /// button picks.
    /// </summary>
    public enum ModeType
    {
        NormalMode,
        EliminationMode,
        DoubleBetMode
    }

    public enum REWARD_TYPE
    {
        FREE_COINS,
        UNLOCK_LEVEL
    }

    public static ModeType currentModeType;
    public static REWARD_TYPE currentRewarType;

    public static int rateCount;
    public static float cameraDistance = 6f;

    public static bool revive;
    public static bool isLevelUnlockBtnSource;
    public static bool isFreeCoinsBtnSource;
    public static bool isSurvivalModeBtnSource;
}
