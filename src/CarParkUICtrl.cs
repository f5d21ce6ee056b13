/*
 * Drives the in-game HUD and the pause, win and fail panels for the game rule. Every frame it
 * reads the rule's time and the bus velocity and writes them out as text. The game rule calls the
 * panel openers, the win breakdown, the passenger counter and the skip toggle. The control scheme
 * shown is chosen by a saved PlayerPrefs index.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CarParkUICtrl : MonoBehaviour
{

    public CarParkGameRule gameRule;

    public Text gameTimeText;
    public Text infoText;
    public Text speedText;
    public GameObject pause;
    public GameObject win;
    public GameObject fail;
    public Text goodText;
    public Text starCountText;
    public Text starRatioText;
    public Text starBonusText;


    public Text timeCountText;

    public Text timeRatioText;
    public Text timeBonusText;

    public Text goodCountText;
    public Text goodRatioText;
    public Text goodBonusText;

    public Text totalBonus;

    public Button skipButton;
    public Transform controlButtonsRoot;

    public GameObject blackmask;

    public bool isShowFail = false;

    public GameObject[] ctrls;

    public float speedScale = 1f;

    void Start()
    {
        Destroy(blackmask, 0.5f);
        FreashCtrl();
    }

    /// <summary>
    /// Kills the pending ClosePause deactivation, so a pause reopened within a second of closing is
    /// not switched off by that earlier timer.
    /// </summary>
    public void OpenPause()
    {
        pause.SetActive(true);
        UITween.ShowTween("Pause");
        DOTween.Kill("ClosePause", false);
    }

    /// <summary>
    /// Re-applies the saved control scheme, plays the hide tween and deactivates the panel after 1
    /// second, tagged "ClosePause" so that OpenPause can cancel it.
    /// </summary>
    public void ClosePause()
    {
        FreashCtrl();
        UITween.HideTween("Pause");
        DOVirtual.DelayedCall(1f, () =>
        {
            pause.SetActive(false);
        }).SetId("ClosePause");
    }

    public void OpenFail()
    {

        if (!isShowFail)
        {
            MasterAudio.PlaySound("Fail");
            fail.SetActive(true);
            UITween.ShowTween("Fail");
        }
    }

    public void OpenWin()
    {
        win.SetActive(true);
        UITween.ShowTween("win");
    }

    /// <summary>
    /// Turns every control layout off and then turns on the one at the saved CtrlType index
    /// (default 0), so exactly one layout is active.
    /// </summary>
    public void FreashCtrl()
    {
        foreach (var item in ctrls)
        {
            item.SetActive(false);
        }

        ctrls[PlayerPrefs.GetInt("CtrlType", 0)].SetActive(true);
    }

    /// <summary>
    /// Fills the three bonus rows of the win panel. The total adds only the star and passenger
    /// bonuses, and the time bonus is shown on its own.
    /// </summary>
    public void SetWinInfo(
        string starCount,

        string starsRatio,

        int starsTotalBouns,

        string timeCount,

        string timeRatio,

        int timeTotalBouns,

        string goodsCount,

        string goodsRatio,

        int goodsTotalBouns)
    {
        starCountText.text = starCount;
        starRatioText.text = starsRatio;
        starBonusText.text = "" + starsTotalBouns;


        timeCountText.text = timeCount;
        timeRatioText.text = timeRatio;
        timeBonusText.text = "" + timeTotalBouns;

        goodCountText.text = goodsCount;
        goodRatioText.text = goodsRatio;
        goodBonusText.text = "" + goodsTotalBouns;



        totalBonus.text = "" + (starsTotalBouns + goodsTotalBouns);
    }

    void Update()
    {
        FreashTime();
        FreshSpeed();
    }

    public void ShowInfo(string info)
    {
        infoText.text = info;
        UITween.ShowTween("ShowInfo");
    }

    /// <summary>
    /// Formats the time as mm:ss. For example, 125.7 seconds gives 2 minutes and 5 seconds, shown
    /// as "02:05".
    /// </summary>
    void FreashTime()
    {
        int minutes = (int)(gameRule.time / 60);
        int seconds = (int)(gameRule.time - minutes * 60);
        gameTimeText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
    }

    /// <summary>
    /// Velocity in m/s times 3.6 gives km/h, which is then multiplied by speedScale and rounded to
    /// a whole number.
    /// </summary>
    public void FreshSpeed()
    {
        speedText.text = (gameRule.userCar.Rigidbody.velocity.magnitude * 3.6f * speedScale).ToString("f0");
    }

    public void SetGoodInfo(int current, int total)
    {
        goodText.text = current.ToString() + "/" + total.ToString();
    }

    /// <summary>
    ///  跳过按钮设置
    /// </summary>
    public bool ToggleSkipButton(bool targetFlg)
    {
        var result = false;
        if (skipButton != null)
        {
            skipButton.gameObject.SetActive(targetFlg);

            if (controlButtonsRoot != null)
            {
                controlButtonsRoot.localScale = targetFlg ? Vector3.zero : Vector3.one;
            }
            result = true;
        }

        return result;
    }

}
