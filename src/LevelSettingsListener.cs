/*
 * Drives the settings panel, with each instance branching on its own GameObject name so one script
 * serves the sound, music, recording, cancel and privacy buttons. Start fades in the parent's
 * images and texts, finds the sound and music buttons by tag, and finds or creates the Referrer
 * that supplies sprites. The toggles flip a UserPrefs flag, swap the button sprite, mute or unmute
 * through SoundManager and save. The scrollbar writes tilt sensitivity back to UserPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelSettingsListener : MonoBehaviour
{

    #region references
    private GameObject btnMusic;

    private GameObject btnSound;

    private ReferenceScript references;

    private Image[] Images;

    private Text[] Text;

    public Scrollbar scrollBar;
    #endregion

    #region methods
    // Use this for initialization
    void Start()
    {
        // The scrollbar is optional, so the saved sensitivity is only restored when one is
        // assigned.
        if(scrollBar)
            scrollBar.value = UserPrefs.SenstivityValue;

        Images = this.transform.parent.GetComponentsInChildren<Image>();
        Text = this.transform.parent.GetComponentsInChildren<Text>();
        // The call with zeros comes first so that the second call, to 1 over 0.5, starts from that
        // state.
        FadeInOut.Instance.CrossFade(Text, Images, 0.0f, 0.0f);
        FadeInOut.Instance.CrossFade(Text, Images, 1f, 0.5f);

        btnMusic = GameObject.FindWithTag("btnMusic");
        btnSound = GameObject.FindWithTag("btnSound");

        // If no Referrer exists, one is loaded from Resources, so references is set before the
        // sprite lookups below.
        if (GameObject.FindWithTag("Referrer") == null)
        {
            GameObject referrer = (GameObject)Instantiate(Resources.Load("Referrer"));
            references = referrer.GetComponent<ReferenceScript>();
        }
        else
        {
            references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
        }

        // Only the instance on btn_Cancel syncs both button sprites and SoundManager to the saved
        // flags, so the other buttons skip this work.
        if (gameObject.name.Equals("btn_Cancel"))
        {
            SubMenuManager.Instance.EnableBackground();

            if (!UserPrefs.isSound)
            {
                btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-off");
                SoundManager.Instance.MuteSound();
            }
            else
            {
                btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-on");
                SoundManager.Instance.UnMuteSound();
            }


            if (!UserPrefs.isMusic)
            {
                btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");
                SoundManager.Instance.MuteMusic();
            }
            else
            {
                btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
                SoundManager.Instance.UnMuteMusic();
            }

        }


    }

    public void BtnOnClick()
    {
        // The branch is picked by this object's name, so renaming a button in the scene
        // disconnects it. RecordingToggle only plays the click sound.
        if (this.name.Equals("SoundToggle"))
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SetSound();
        }
        else if (this.name.Equals("MusicToggle"))
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SetMusic();
        }
        else if (this.name.Equals("RecordingToggle"))
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        }
        else if (this.name.Equals("btn_Cancel"))
        {
            Close();
        }
        else if (this.name.Equals("Privacy Policy"))
        {
            Application.OpenURL("http://www.brilaro.com/privacy");
        }
    }

    /// <summary>
    /// Inverts UserPrefs.isSound, sets the sprite and mute state to match, then saves. It relies on
    /// btnSound and references being set in Start.
    /// </summary>
    public void SetSound()
    {
        if (UserPrefs.isSound)
        {
            UserPrefs.isSound = false;
            btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-off");
            SoundManager.Instance.MuteSound();
        }
        else
        {
            UserPrefs.isSound = true;
            btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-on");
            SoundManager.Instance.UnMuteSound();
        }

        UserPrefs.Save();
    }

    /// <summary>
    /// Same pattern as SetSound, for the music flag, sprite and SoundManager music.
    /// </summary>
    public void SetMusic()
    {
        if (UserPrefs.isMusic)
        {
            UserPrefs.isMusic = false;
            btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");

            SoundManager.Instance.MuteMusic();
        }
        else
        {
            UserPrefs.isMusic = true;
            btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
            SoundManager.Instance.UnMuteMusic();
        }

        UserPrefs.Save();
    }



    public void Close()
    {
        // Destroys the whole panel found by the LevelSettings tag, not just this button, then
        // switches to the main menu state with a click sound.
        Destroy(GameObject.FindWithTag("LevelSettings"));
        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
    }

    /// <summary>
    /// Saves on every scrollbar change.
    /// </summary>
    public void TiltSensitivityChanged()
    {
        UserPrefs.SenstivityValue = scrollBar.value;
        UserPrefs.Save();
    }

    #endregion



}
