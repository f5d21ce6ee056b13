/*
 * Base class for the game's xUnit tests. Its static constructor calls Scenes.Register once, and
 * its instance constructor, which xUnit runs before every test, captures the console into log and
 * resets shared static state: time scale, prefs, ad readiness, touches, money, current level,
 * level 1 stars and the level 2 lock. Tests then drive the game with command strings through
 * Program.Execute and read objects back by name. Parallel runs are turned off because all of this
 * state is process-wide.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game through the start's own scenes and commands, from a known saved state.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter log = new StringWriter();

    static GameTest()
    {
        Scenes.Register();
    }

    protected GameTest()
    {
        Console.SetOut(log);
        Time.timeScale = 1f;
        PlayerPrefs.DeleteAll();
        ZallalinSDK.Instance().rewardVideoReady = false;
        Input.touches = new Touch[0];
        var user = Main.Sington().GetUserData();
        user.money = 0;
        user.nowlevel = 1;
        Main.Sington().GetNowLevelData(1).nowStars = 0;
        Main.Sington().GetNowLevelData(2).isunlcok = false;
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Program.Execute(command);
    }

    protected static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// A panel counts as shown only once its x scale is fully up, so a panel still scaling in reads
    /// as hidden.
    /// </summary>
    protected static bool Shown(string name)
    {
        return GameObject.Find(name).transform.localScale.x > 0.999f;
    }

    protected static CarParkGameRule Rule
    {
        get { return CarParkGameRule.instanse; }
    }

    /// <summary>Level 1 with the intro skipped and the bus under control.</summary>
    protected static void StartLevel()
    {
        Do("load ingameDay", "click GameRule SkipOpenning", "wait 1");
    }

    /// <summary>
    /// Counts occurrences by splitting the whole log: a log holding the line twice splits into
    /// three parts, giving 2.
    /// </summary>
    protected int Logged(string line)
    {
        return log.ToString().Split(line).Length - 1;
    }
}
