using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A UI panel shown and hidden by scale, found by its id. The tweens ignore the time scale, so the
/// pause and result panels open while the game is frozen.
/// </summary>
public class UITween : MonoBehaviour
{
    static Dictionary<string, UITween> panels = new Dictionary<string, UITween>();

    public string id;
    public float duration = 0.3f;

    void Awake()
    {
        panels[id] = this;
    }

    /// <summary>
    /// The panel's transform with its running tweens stopped, or null when no live panel has the id.
    /// </summary>
    static Transform Panel(string id)
    {
        UITween panel;
        if (!panels.TryGetValue(id, out panel) || panel == null)
        {
            return null;
        }
        DOTween.Kill(panel.transform);
        return panel.transform;
    }

    public static void ShowTween(string id)
    {
        var panel = Panel(id);
        if (panel != null)
        {
            panel.DOScale(Vector3.one, panels[id].duration).SetUpdate(true);
        }
    }

    public static void HideTween(string id)
    {
        var panel = Panel(id);
        if (panel != null)
        {
            panel.DOScale(Vector3.zero, panels[id].duration).SetUpdate(true);
        }
    }

    /// <summary>
    /// Sets the shown state at once.
    /// </summary>
    public static void SetTweenTarget(string id)
    {
        var panel = Panel(id);
        if (panel != null)
        {
            panel.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Sets the state a show starts from, hidden, at once.
    /// </summary>
    public static void SetTweenShow(string id)
    {
        SetTweenHide(id);
    }

    public static void SetTweenHide(string id)
    {
        var panel = Panel(id);
        if (panel != null)
        {
            panel.localScale = Vector3.zero;
        }
    }
}
