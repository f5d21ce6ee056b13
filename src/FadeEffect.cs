using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Fades the screen out through the "Fade" panel, acts while it is dark and fades back in.
/// </summary>
public static class FadeEffect
{
    /// <summary>
    /// After duration seconds of unscaled time calls onDark if given and loads sceneName if it is not
    /// empty.
    /// </summary>
    public static void DoFade(float duration, Action onDark, string sceneName, int layer)
    {
        UITween.ShowTween("Fade");
        DOVirtual.DelayedCall(duration, () =>
        {
            if (onDark != null)
            {
                onDark();
            }
            if (!string.IsNullOrEmpty(sceneName))
            {
                Application.LoadLevel(sceneName);
            }
            UITween.HideTween("Fade");
        });
    }
}
