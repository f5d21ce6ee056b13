using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A notice window under FWindow; only one exists at a time.
/// </summary>
public class InfoWindowsCtrl : MonoBehaviour
{
    static InfoWindowsCtrl sington;

    public Text info;

    public void Close()
    {
        Destroy(gameObject);
    }

    public static void AddInfo(GameObject target, string info)
    {
        if (sington != null)
        {
            Destroy(sington.gameObject);
        }
        sington = OpenWindow<InfoWindowsCtrl>("InfoWindows");
        sington.info.text = info;
    }

    /// <summary>
    /// Instantiates a window prefab from Resources at the centre of the scene's FWindow.
    /// </summary>
    public static T OpenWindow<T>(string prefab) where T : Component
    {
        var window = ((GameObject)Instantiate(Resources.Load(prefab))).GetComponent<T>();
        window.transform.parent = GameObject.Find("FWindow").transform;
        window.transform.localScale = Vector3.one;
        window.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        return window;
    }
}
