using UnityEngine;

/// <summary>
/// Plays the game's sounds and music. There is no audio device: what plays is written to the log.
/// The saved settings (UserPrefs.isSound, UserPrefs.isMusic) are read each time something plays,
/// so they hold from launch on; the mute calls follow them.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
    private GameManager.SoundState music = GameManager.SoundState.NONE;

    /// <summary>
    /// Plays the sound of GameManager's current sound state.
    /// </summary>
    public void PlaySound()
    {
        if (UserPrefs.isSound)
        {
            Debug.Log("Sound: " + SingeltonBase<GameManager>.Instance.GetSoundState());
        }
    }

    /// <summary>
    /// Switches the music to the given track (MENUSOUND or GAMEPLAYSOUND).
    /// </summary>
    public void setGameLevelSounds(GameManager.SoundState state)
    {
        music = state;
        if (UserPrefs.isMusic)
        {
            Debug.Log("Music: " + music);
        }
    }

    public void MuteSound()
    {
        Debug.Log("Sound muted");
    }

    public void UnMuteSound()
    {
        Debug.Log("Sound unmuted");
    }

    public void MuteMusic()
    {
        Debug.Log("Music muted");
    }

    /// <summary>
    /// The current track plays again.
    /// </summary>
    public void UnMuteMusic()
    {
        Debug.Log("Music: " + music);
    }

    /// <summary>
    /// No script starts a running loop, so there is none to stop; the level menu calls this every
    /// frame.
    /// </summary>
    public void stopRunSound()
    {
    }

    public void StopMovementSounds()
    {
        Debug.Log("Sound: movement stopped");
    }

    public void playBreakableSound(int index)
    {
        if (UserPrefs.isSound)
        {
            Debug.Log("Sound: BREAKABLE " + index);
        }
    }
}
