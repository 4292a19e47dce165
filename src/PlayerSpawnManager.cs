using UnityEngine;

/// <summary>
/// Spawns the player's horse and hands it and its controllers to References.
/// </summary>
public class PlayerSpawnManager : MonoBehaviour
{
    public void SpawnPlayer()
    {
        GameObject player = (GameObject)Instantiate(Resources.Load("Player"));
        SingletonForScripts<References>.Instance._player = player;
        SingletonForScripts<References>.Instance._playerController = player.GetComponent<PlayerController>();
        SingletonForScripts<References>.Instance._playerEffectsController = player.GetComponent<PlayerEffectsController>();
    }
}
