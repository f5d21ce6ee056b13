/*
 * Shows the player's coin total and offers a shortcut to the shop. Start decides once, by scene
 * name, whether the add button is usable and which background sprite to show. It then rereads the
 * saved money every half second and inserts thousands separators into it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{
    public Text text;
    public Button addButton;
    public Image addButtonImage;
    //是否将数字分离
    public bool separatedNumber = true;
    // 禁用黄色按钮的场景名
    public string disableAddButtonSceneName = "Shop";
    public Image bg;
    public Sprite normalSprite;
    public Sprite disableAddButtonSprite;


    void Start()
    {
        // In the scene named by disableAddButtonSceneName, the add button is turned off and the
        // disabled sprite is used. bg is written in both branches, so it must always be assigned.
        if (addButton != null && Application.loadedLevelName == disableAddButtonSceneName)
        {
            addButton.enabled = false;
            bg.sprite = disableAddButtonSprite;
            if (addButtonImage != null)
            {
                addButtonImage.enabled = false;
            }
        }
        else
        {
            if (addButton != null)
            {
                addButton.enabled = true;
            }
            if (addButtonImage != null)
            {
                addButtonImage.enabled = true;
            }
            bg.sprite = normalSprite;
        }

        // Polling every 0.5 seconds keeps the display in step with money changes made elsewhere,
        // with no event needed.
        InvokeRepeating("FreashCoins", 0.01f, 0.5f);
    }

    [ContextMenu("FreashCoins")]
    void FreashCoins()
    {
        text.text = "" + Main.Sington().GetUserData().money;
        if (separatedNumber)
        {
            text.text = ToSeparatedNumber(text.text);
        }
    }

    public void OnShop()
    {
        ChangeScene.StartChange("Shop", 2f);
    }

    /// <summary>
    /// 将字符串数字进行分割
    /// </summary>
    /// <param name="targetString"> 包含数字的字符串</param>
    /// <param name="targetSeparatedCount">分割数</param>
    /// <param name="targetSeparatedString">分割字符串</param>
    /// <returns>分割后的字符串</returns>
    public static string ToSeparatedNumber(string targetString, int targetSeparatedCount = 3, string targetSeparatedString = ",")
    {
        var newString = targetString;
        var temp = 0;

        var targetEndIndex = targetString.LastIndexOf(".");
        if (targetEndIndex == -1)
        {
            targetEndIndex = targetString.Length;
        }

        // 将字符串 数字部分进行反转处理
        for (int i = targetEndIndex - 1; i >= 0; i--)
        {
            temp++;

            // The i != 0 check keeps a separator from being placed before the leading digit, so
            // "123456" stays "123,456" rather than ",123,456".
            if (temp % targetSeparatedCount == 0 && temp != 0 && i != 0)
            {
                Debug.Log("temp : " + temp + " Index : " + i);
                newString = newString.Insert(i, targetSeparatedString);
            }

        }
        Debug.Log("OldCount");

        return newString;
    }
}
