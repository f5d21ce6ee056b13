/*
 * Reads commands from standard input one line at a time, echoes each non-blank one and hands it to
 * Execute, which picks an action by the first word and runs it against the loaded scene. Time only
 * moves forward when a command advances frames, always in steps of FrameTime. Scenes.Register has
 * to run before the loop so that load can find the scene builders. Objects are looked up by name
 * through Find, which prints a notice and returns null on a miss, so most commands then do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scenes and prefabs, then reads the player's commands, one a line, and runs
/// the frames.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per frame; Drive's 10 m/s therefore moves the bus at most 0.2 m per frame.
    /// </summary>
    const float FrameTime = 0.02f;

    public static void Main()
    {
        Scenes.Register();
        Console.WriteLine("Commands: load SCENE | wait SECONDS | click OBJECT METHOD [ARG] | drive OBJECT | axis NAME VALUE"
            + " | touch [X Y [X Y]] | trigger OBJECT OTHER enter|exit | ad on|off | show");
        string line;
        // Ends when input ends, when ReadLine returns null.
        while ((line = Console.ReadLine()) != null)
        {
            // Blank or whitespace-only lines split into an empty array, and Execute would then
            // fail reading a[0].
            if (line.Trim().Length > 0)
            {
                Console.WriteLine("> " + line);
                Execute(line);
            }
        }
    }

    static float Number(string s)
    {
        // The invariant culture makes "0.5" parse with a dot on any locale; text that is not a
        // number throws FormatException, which nothing here catches.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static object Argument(string s)
    {
        bool flag;
        // "true" or "false", in any letter case, is passed as a bool; any other word stays a
        // string, so "click Music SetOn True" sends the bool true.
        return bool.TryParse(s, out flag) ? flag : (object)s;
    }

    public static void Execute(string line)
    {
        // Only spaces separate words, and repeated spaces collapse; a command given too few words
        // fails when its missing index is read.
        var a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (a[0])
        {
            case "load":
                Application.LoadLevel(a[1]);
                // One frame follows the load, so the new scene's objects have run before the next
                // command looks for them.
                Host.Frame(FrameTime);
                break;
            case "wait":
                Host.Run(Number(a[1]), FrameTime);
                break;
            case "click":
                // With no fourth word the message is sent with a null argument.
                Find(a[1])?.SendMessage(a[2], a.Length > 3 ? Argument(a[3]) : null);
                break;
            case "drive":
                Drive(a[1]);
                break;
            case "axis":
                ETCInput.SetAxis(a[1], Number(a[2]));
                break;
            case "touch":
                var touches = new List<Touch>();
                // Numbers are read in pairs while both are present: "touch 10 20 30 40" gives two
                // touches, a trailing odd number is dropped, and a bare "touch" clears all
                // touches.
                for (int i = 1; i + 1 < a.Length; i += 2)
                    touches.Add(new Touch { position = new Vector2(Number(a[i]), Number(a[i + 1])) });
                Input.touches = touches.ToArray();
                break;
            case "trigger":
                var other = Find(a[2]);
                if (other != null)
                    Find(a[1])?.SendMessage(a[3] == "exit" ? "OnTriggerExit" : "OnTriggerEnter", other.GetComponent<Collider>());
                break;
            case "ad":
                // Only "on" marks a video as ready; any other word clears it.
                ZallalinSDK.Instance().rewardVideoReady = a[1] == "on";
                break;
            case "show":
                if (a.Length > 1)
                    ShowObject(Find(a[1]));
                else
                    Show();
                break;
            default:
                Console.WriteLine("unknown command: " + a[0]);
                break;
        }
    }

    static GameObject Find(string name)
    {
        // GameObject.Find only sees active objects, so inactive panels such as Pause cannot be
        // named here.
        var found = GameObject.Find(name);
        if (found == null)
            Console.WriteLine("no active object named " + name);
        return found;
    }

    /// <summary>
    /// Drives the bus in a straight line onto the object at 10 m/s while the player has control, and
    /// stops it there.
    /// </summary>
    static void Drive(string name)
    {
        var target = Find(name);
        var car = CarParkGameRule.instanse != null ? CarParkGameRule.instanse.userCar : null;
        if (target == null || car == null || !car.canControl)
        {
            Console.WriteLine("the bus cannot be driven now");
            return;
        }
        var to = target.transform.position - car.transform.position;
        // The target is read again after each frame, so a moving target is followed; the loop also
        // stops as soon as the game takes control away.
        while (to.magnitude > 0.01f && car.canControl)
        {
            car.transform.rotation = Quaternion.LookRotation(to);
            // The velocity is set only for scripts that read it; the actual movement is the
            // position step below.
            car.Rigidbody.velocity = to.normalized * 10f;
            // The step is clamped to 0.2 m, so a bus 0.15 m away lands exactly on the target, and
            // one 10 m away takes 50 frames.
            car.transform.position += to.normalized * Mathf.Clamp(to.magnitude, 0f, 10f * FrameTime);
            Host.Frame(FrameTime);
            to = target.transform.position - car.transform.position;
        }
        // Zeroing the velocity leaves the bus standing still at the target instead of still
        // carrying 10 m/s.
        car.Rigidbody.velocity = Vector3.zero;
    }

    static void ShowObject(GameObject g)
    {
        if (g == null)
            return;
        var t = g.transform;
        Console.WriteLine(g.name + ": position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale);
        foreach (var child in g.GetComponentsInChildren<Transform>())
            if (child != t && child.parent == t)
                Console.WriteLine("  child " + child.name + ", scale " + child.localScale);
        var animator = g.GetComponent<Animator>();
        if (animator != null)
            Console.WriteLine("  animator triggers: " + string.Join(", ", animator.triggers));
        var renderer = g.GetComponent<Renderer>();
        // Only red, green and blue are printed; alpha is left out.
        if (renderer != null)
            Console.WriteLine("  colour: " + new Vector3(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b));
        var camera = g.GetComponent<Camera>();
        if (camera != null)
            Console.WriteLine("  orthographic size: " + camera.orthographicSize);
    }

    static void Show()
    {
        Console.WriteLine("scene: " + Application.loadedLevelName);
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
            Console.WriteLine("  text " + text.name + ": " + text.text);
        var panels = new List<string>();
        foreach (var panel in UnityEngine.Object.FindObjectsOfType<UITween>())
            if (panel.transform.localScale.x > 0.999f)
                panels.Add(panel.id);
        Console.WriteLine("  panels shown: " + string.Join(", ", panels));
        // global:: is needed because inside Program the name Main refers to the Main method.
        Console.WriteLine("  money: " + global::Main.Sington().GetUserData().money + ", playlist: " + MasterAudio.CurrentPlaylist);
    }
}
