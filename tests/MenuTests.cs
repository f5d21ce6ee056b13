/*
 * Menu, shop and camera scenarios on the Cover, Shop and ingameDay scenes, driven by the same
 * command strings as the level tests. Ad readiness starts off from the base class and is switched
 * on with "ad on". Results are read back from UI texts, PlayerPrefs, the loaded scene name and the
 * listeners the tests attach.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Records which of its methods the unlock dialog calls; Buy and Reward are private and are
    /// reached only through the names passed to AddInfo.
    /// </summary>
    class Garage : MonoBehaviour
    {
        public List<string> calls = new List<string>();

        void Buy() { calls.Add("Buy"); }

        void Reward() { calls.Add("Reward"); }
    }

    [Fact]
    public void CoverTogglesSettingsAndFirstPlayOpensHelpOnce()
    {
        Do("load Cover", "wait 0.5");
        Assert.True(Shown("Cover"));
        // The screen keeps a 5:3 shape: a height of 600 gives a width of (int)(600 * 1.66666675) =
        // 1000.
        Assert.Equal((int)(Screen.height * 1.66666675f), Screen.width);
        // The sound and music toggles turned off here must still be off after Cover is loaded
        // again.
        Do("click CoverCtrl OnSound false", "click CoverCtrl OnMusic false", "load Cover");
        Assert.False(Get<Toggle>("Sound").isOn);
        Assert.False(Get<Toggle>("Music").isOn);
        Do("click CoverCtrl OnSetting", "wait 0.5");
        Assert.True(Shown("Setting"));
        Do("click CoverCtrl OnSetting", "wait 0.5");
        Assert.False(Shown("Setting"));
        // Prefs are cleared before each test, so the first Play opens Help after 2.1 seconds and
        // the second goes straight to LevelSelect.
        Do("click CoverCtrl OnPlayer", "wait 2.1");
        Assert.Equal("Help", Application.loadedLevelName);
        Do("load Cover", "click CoverCtrl OnPlayer", "wait 2.1");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void CoinCounterSeparatesThousandsAndItsAddButtonIsOffInTheShop()
    {
        Main.Sington().GetUserData().money = 1234567;
        Do("load Cover", "wait 0.1");
        Assert.Equal("1,234,567", Get<Text>("CoinsText").text);
        Assert.True(Get<Button>("AddButton").enabled);
        // Decimals are kept: only the whole part gets separators.
        Assert.Equal("1,234.50", Coins.ToSeparatedNumber("1234.50"));
        Do("click Coins OnShop", "wait 2.1");
        Assert.Equal("Shop", Application.loadedLevelName);
        Do("wait 0.1");
        Assert.False(Get<Button>("AddButton").enabled);
        Assert.Equal("CoinsBgNoAdd", Get<Image>("Coins").sprite.name);
    }

    [Fact]
    public void ShopAdsPayCoinsUntilTheCooldownAndTheCooldownEnds()
    {
        Do("load Shop", "wait 0.1");
        Assert.True(Shown("NoAdToWatch"));
        Do("ad on", "wait 0.1");
        Assert.True(Shown("WatchAd"));
        // Each of three watched ads pays 1000, giving 3000; then the 10-minute wait is shown and
        // CanWatch is stored as 0.
        for (int i = 0; i < 3; i++)
            Do("click ShopWatchAd OnWatchVideo", "wait 0.1");
        Assert.Equal(3000, Main.Sington().GetUserData().money);
        Assert.True(Shown("Wait"));
        Assert.Equal("10", Get<Text>("WaitMinutes").text);
        Assert.Equal(0, PlayerPrefs.GetInt("CanWatch", 1));

        // A stored time of 0 seconds lies far in the past, so loading the shop clears the
        // cooldown.
        PlayerPrefs.SetString("LastReTime", "0");
        Do("load Shop", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("CanWatch", 1));
        Assert.True(Shown("WatchAd"));

        // A cooldown started in the last minutes of last year has ended in the new year.
        var yearEnd = new System.DateTime(System.DateTime.Now.Year - 1, 12, 31, 23, 55, 0);
        // yearEnd counted in seconds plus 600 is 00:05 on 1 January of the current year.
        PlayerPrefs.SetString("LastReTime", (yearEnd.Ticks / (double)System.TimeSpan.TicksPerSecond + 600.0).ToString());
        PlayerPrefs.SetInt("CanWatch", 0);
        Do("load Shop", "wait 0.1");
        Assert.True(Shown("WatchAd"));
    }

    [Fact]
    public void UnlockDialogBuysOrRewardsItsTargetOnceAndNeedsAnAd()
    {
        Do("load Shop", "wait 0.1");
        var garage = new GameObject("Garage").AddComponent<Garage>();
        // The arguments are the target object, the title, the price text, and the names of the buy
        // and reward methods.
        WatchAdToUnlockItem.AddInfo(garage.gameObject, "Unlock Bus2", "20000", "Buy", "Reward");
        Do("click WatchAdToUnlockItem(Clone) OnWatchAd", "wait 0.1");
        // With no ad ready the dialog stays open and shows this text; once an ad is ready,
        // watching closes it.
        Assert.Equal("No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION.", Get<Text>("Info").text);
        Do("ad on", "click WatchAdToUnlockItem(Clone) OnWatchAd", "wait 0.1");
        Assert.Null(GameObject.Find("WatchAdToUnlockItem(Clone)"));
        WatchAdToUnlockItem.AddInfo(garage.gameObject, "Unlock Bus2", "20000", "Buy", "Reward");
        Assert.Equal("20000", Get<Text>("itembuyText").text);
        Do("click WatchAdToUnlockItem(Clone) OnBuy", "wait 0.1");
        // The reward from the ad comes first, then the buy from the second dialog, each called
        // once.
        Assert.Equal(new[] { "Reward", "Buy" }, garage.calls);
        Assert.Null(GameObject.Find("WatchAdToUnlockItem(Clone)"));
    }

    [Fact]
    public void RewardButtonCallsItsListenersAndTellsWhenNoAdIsReady()
    {
        Do("load Shop", "wait 0.1");
        var button = Get<RewardWatchAdButton>("RewardButton");
        var calls = new List<string>();
        // With no ad ready, a click runs only the no-ad listener and shows the info text; after
        // "ad on" it runs the available listener, shows AdAvailable and swaps in availableSprite.
        button.availableAction = () => calls.Add("available");
        button.noAvailableActionButton = b => calls.Add("none");
        Do("click RewardButton OnClickWatchVideo", "wait 0.1");
        Assert.Equal("Please check your internet connection", Get<Text>("Info").text);
        Assert.Null(GameObject.Find("AdAvailable"));
        Do("ad on", "wait 0.1", "click RewardButton OnClickWatchVideo");
        Assert.Equal(new[] { "none", "available" }, calls);
        Assert.NotNull(GameObject.Find("AdAvailable"));
        Assert.Same(button.availableSprite, button.adStateImage.sprite);
    }

    [Fact]
    public void NextLevelBadgeShowsOnlyWhileTheNextLevelIsLocked()
    {
        Do("load Cover", "wait 0.1");
        Assert.NotNull(GameObject.Find("NextLevelBadge"));
        // The badge shows while level 2 is locked, is gone once level 2 is unlocked, and stays
        // gone with the current level moved to 3.
        Main.Sington().GetNowLevelData(2).isunlcok = true;
        Do("load Cover", "wait 0.1");
        Assert.Null(GameObject.Find("NextLevelBadge"));
        Main.Sington().GetUserData().nowlevel = 3;
        Do("load Cover", "wait 0.1");
        Assert.Null(GameObject.Find("NextLevelBadge"));
    }

    [Fact]
    public void CamerasFollowTheJoystickTouchesAndTheSquareMove()
    {
        // Pushing the stick fully either way clamps the orbit pitch to 89 or 2 degrees;
        // ResetCamera returns the angle to (30, 0, 0).
        Do("load Cover", "axis TY -1000", "wait 0.5");
        var orbit = Get<CameraTouchCtrl>("MainCamera");
        Assert.Equal(89f, orbit.angle.x);
        Do("axis TY 1000", "wait 0.5");
        Assert.Equal(2f, orbit.angle.x);
        Do("axis TY 0", "axis TX 1000", "wait 0.5", "axis TX 0");
        NotificationCenter.DefaultCenter.PostNotification(orbit, "ResetCamera");
        Assert.Equal(new Vector3(30f, 0f, 0f), orbit.angle);

        Do("load ingameDay", "touch 100 100", "wait 0.02", "touch 200 100", "wait 0.02");
        var map = Get<Camera>("MapCamera");
        // Dragging 100 pixels to the right moves the map 100 * 20 / height * 2 to the left; at a
        // height of 600 that is about -6.67.
        Assert.Equal(-100f * 20f / Screen.height * 2f, map.transform.position.x, 3);
        Do("touch 100 100 300 100", "wait 0.02", "touch 50 100 350 100", "wait 0.02", "touch");
        // The pinch spreads the fingers from 200 to 300 pixels apart, so the size shrinks from 20
        // to 20 * 200 / 300, about 13.33; the empty touch command ends the touches.
        Assert.Equal(20f * 200f / 300f, map.orthographicSize, 3);

        // After 2.1 seconds the move has finished on its last point, with SquareOutside as the
        // target.
        Do("click MainCamera SmoothChangeToSquareOusideTargetCamera", "wait 2.1");
        var follow = Get<SmoothFollow>("MainCamera");
        Assert.Equal("Camera_SquareOutsidePoint2", follow.current.name);
        Assert.Equal("SquareOutside", follow.target.name);
    }
}
