// Stand-in for the Master Audio package: no sound is played; PlaySound writes a log line (silent when the
// mixer volume is 0) and the playlist calls keep the name of the playing playlist.
using UnityEngine;

public static class MasterAudio
{
    /// <summary>The playing playlist, or null.</summary>
    public static string CurrentPlaylist { get; private set; }

    public static void PlaySound(string sound)
    {
        if (PersistentAudioSettings.MixerVolume != 0f)
            Debug.Log("Sound: " + sound);
    }

    public static void StartPlaylist(string playlist)
    {
        CurrentPlaylist = playlist;
    }

    public static void StopPlaylist(string playlist)
    {
        if (CurrentPlaylist == playlist)
            CurrentPlaylist = null;
    }

    public static void StopAllPlaylists()
    {
        CurrentPlaylist = null;
    }

    public static void ChangePlaylistByName(string playlist, bool start)
    {
        CurrentPlaylist = start ? playlist : null;
    }
}

/// <summary>Stand-in for Master Audio's saved volumes: floats kept in PlayerPrefs, 1 when never set.</summary>
public static class PersistentAudioSettings
{
    public static float MixerVolume
    {
        get { return PlayerPrefs.GetFloat("MixerVolume", 1f); }
        set { PlayerPrefs.SetFloat("MixerVolume", value); }
    }

    public static float MusicVolume
    {
        get { return PlayerPrefs.GetFloat("MusicVolume", 1f); }
        set { PlayerPrefs.SetFloat("MusicVolume", value); }
    }
}
