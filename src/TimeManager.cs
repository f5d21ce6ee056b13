using UnityEngine;

/// <summary>
/// The game's time scale; 0 freezes the game behind the pause and result panels.
/// </summary>
public static class TimeManager
{
    public static float scale
    {
        get { return Time.timeScale; }
        set { Time.timeScale = value; }
    }
}
