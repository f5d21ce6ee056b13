/*
 * Handles the cover menu. Its music and sound toggles read and write the persisted volume
 * settings. A settings panel opens and closes, and a play button sends first-time players to the
 * help scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cover : MonoBehaviour
{

    public Toggle music;
    public Toggle sound;
    bool isSettingOpen = false;

    void Start()
    {
        // Touching the Main singleton here creates it before any menu action needs its data.
        Main.Sington();
        UITween.ShowTween("Cover");

        // Any saved volume of exactly 0 starts its toggle switched off. Other values leave the
        // toggle as set in the scene.
        var s = PersistentAudioSettings.MixerVolume;

        if (s == 0)
        {
            sound.isOn = false;
        }

        var m = PersistentAudioSettings.MusicVolume;
        if (m == 0)
        {
            music.isOn = false;
        }
    }

    public void OnSound(bool ison)
    {
        if (ison)
        {
            PersistentAudioSettings.MixerVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MixerVolume = 0;
        }
    }

    public void OnMusic(bool ison)
    {
        if (ison)
        {
            PersistentAudioSettings.MusicVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MusicVolume = 0;
        }
    }

    public void OnSetting()
    {
        if (!isSettingOpen)
        {
            isSettingOpen = true;
            UITween.ShowTween("Setting");
        }
        else
        {
            isSettingOpen = false;
            UITween.HideTween("Setting");
        }
    }

    public void OnCloseSetting()
    {
        isSettingOpen = false;
        UITween.HideTween("Setting");
    }

    public void OnHelp()
    {
        ChangeScene.StartChange("Help", 2f);
    }

    public void OnPlayer()
    {
        // The first press goes to Help and saves the flag, so every later press goes straight to
        // LevelSelect.
        if (PlayerPrefs.GetInt("FristTime", 0) == 0)
        {
            ChangeScene.StartChange("Help", 2f);
            PlayerPrefs.SetInt("FristTime", 1);
        }
        else
        {
            ChangeScene.StartChange("LevelSelect", 2f);
        }
    }
}
