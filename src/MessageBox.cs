using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message window under FWindow with one button; only one exists at a time.
/// </summary>
public class MessageBox : MonoBehaviour
{
    static MessageBox sington;

    public Text info;
    public Text buttonText;
    Action okAction;

    public void OK()
    {
        if (okAction != null)
        {
            okAction();
        }
        Close();
    }

    public void Close()
    {
        Destroy(gameObject);
    }

    public static void ShowTip(string info, string buttonText, Action okAction)
    {
        if (sington != null)
        {
            Destroy(sington.gameObject);
        }
        sington = InfoWindowsCtrl.OpenWindow<MessageBox>("MessageBox");
        sington.info.text = info;
        sington.buttonText.text = buttonText;
        sington.okAction = okAction;
    }
}
