using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sets a level up: the player's stall, the rivals' speeds and stalls, the player's preview run.
/// </summary>
public class LevelsDataManager : SingletonForScripts<LevelsDataManager>
{
    /// <summary>
    /// The stalls, one per horse: the player takes playerPositionPerLevel, the rivals the others in
    /// order.
    /// </summary>
    public Transform[] stablePointsForPlayer;

    /// <summary>
    /// Where the player's preview run starts (position and facing); its children are the waypoints
    /// towards the stalls.
    /// </summary>
    public Transform playerPreviewPath;

    [HideInInspector]
    public int playerPositionPerLevel;

    [HideInInspector]
    public int doubleBetModeLevelIndex;

    /// <summary>
    /// Skins already worn; TextureHandler fills it so that no two horses share one.
    /// </summary>
    [HideInInspector]
    public List<int> materialsChecker;

    /// <summary>
    /// The rivals' run speeds for this level, one per rival.
    /// </summary>
    [HideInInspector]
    public float[] NPC_Array;

    /// <summary>
    /// A double-bet race is run on one of the 24 levels picked at random.
    /// </summary>
    public void LevelsDataManagerStart()
    {
        materialsChecker = new List<int>();
        doubleBetModeLevelIndex = Random.Range(0, 24);
    }

    /// <summary>
    /// The player's stall moves one along the row with each level.
    /// </summary>
    public void StablePosition()
    {
        playerPositionPerLevel = UserPrefs.currentLevel % stablePointsForPlayer.Length;
    }

    /// <summary>
    /// One rival for each other stall; they run faster by 0.25 a level and 1 apart (level 0: 10 to
    /// 13 with five stalls).
    /// </summary>
    public void InstantiateLevelData()
    {
        NPC_Array = new float[stablePointsForPlayer.Length - 1];
        for (int i = 0; i < NPC_Array.Length; i++)
        {
            NPC_Array[i] = 10f + UserPrefs.currentLevel * 0.25f + i;
        }
    }

    public void PlayerPreviewPosition()
    {
        Transform player = SingletonForScripts<References>.Instance._player.transform;
        player.position = playerPreviewPath.position;
        player.rotation = playerPreviewPath.rotation;
        player.GetComponent<PlayerAIController>().playerAIPath = SingletonForScripts<References>.Instance.GetPath(playerPreviewPath, null);
    }

    /// <summary>
    /// Shuffles the rivals' speeds, so which stall holds the fastest changes from race to race.
    /// </summary>
    public void NPC_Array_Swap()
    {
        for (int i = NPC_Array.Length - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            float temp = NPC_Array[i];
            NPC_Array[i] = NPC_Array[j];
            NPC_Array[j] = temp;
        }
    }

    /// <summary>
    /// Spawns the rivals in their stalls, each with its speed and its progress bar.
    /// </summary>
    public void Instantiate_NPC_Data()
    {
        References references = SingletonForScripts<References>.Instance;
        references.AllNPCRefernces = new GameObject[NPC_Array.Length];
        for (int i = 0; i < NPC_Array.Length; i++)
        {
            Transform stall = stablePointsForPlayer[RivalStall(i)];
            GameObject npc = (GameObject)Instantiate(Resources.Load("AINPC"), stall.position, stall.rotation);
            npc.GetComponent<AINPC>().MoveSpeed = NPC_Array[i];
            npc.GetComponent<AINPC>().bar = references.GetAINPCScrollBar();
            references.AllNPCRefernces[i] = npc;
        }
    }

    /// <summary>
    /// Puts the player in its stall, and the rivals back in theirs: after a revive they have left
    /// them.
    /// </summary>
    public void PlayerStablePosition()
    {
        References references = SingletonForScripts<References>.Instance;
        references._player.transform.position = stablePointsForPlayer[playerPositionPerLevel].position;
        references._player.transform.rotation = stablePointsForPlayer[playerPositionPerLevel].rotation;
        references._playerController.playerAnimation.IdleAnimation();
        for (int i = 0; i < references.AllNPCRefernces.Length; i++)
        {
            references.AllNPCRefernces[i].GetComponent<AINPC>().BackToStall(stablePointsForPlayer[RivalStall(i)]);
        }
    }

    /// <summary>
    /// Rival i takes the i-th stall, the player's skipped.
    /// </summary>
    int RivalStall(int i)
    {
        return i < playerPositionPerLevel ? i : i + 1;
    }
}
