/// <summary>
/// Fixed values of the game.
/// </summary>
public static class Constants
{
    /// <summary>
    /// One row per digit, 39 apart: the open range of anchored y in which a slot-machine image shows
    /// that digit.
    /// </summary>
    public static readonly float[,] slotMachinePositionValues =
    {
        { -19.5f, 19.5f },
        { 19.5f, 58.5f },
        { 58.5f, 97.5f },
        { 97.5f, 136.5f },
        { 136.5f, 175.5f },
        { 175.5f, 214.5f },
        { 214.5f, 253.5f },
        { 253.5f, 292.5f },
        { 292.5f, 331.5f },
        { 331.5f, 370.5f }
    };

    public const int LEVEL_COMPLETE_REWARD = 100;

    public static readonly string[] TIPS =
    {
        "Jump the hurdles cleanly to earn stars.",
        "Tilt the device to steer your horse.",
        "Push for speed, pull to save stamina.",
        "Perfect jumps refill your stamina."
    };
}
