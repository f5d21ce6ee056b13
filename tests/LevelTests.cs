/*
 * Level scenarios on the ingameDay scene. Each test starts from the base class's reset state,
 * plays level 1 or level 2 by command (driving the bus, waiting on the clock, firing triggers and
 * clicks), and then checks the GameRule singleton, its UI texts and the saved user data.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void DrivingOntoEachStopAndTheFinalPointWinsStarsCoinsAndTheNextLevel()
    {
        // Starting from one star lets the results show the gain: stars go from 1 to 3 and the star
        // text reads x2.
        Main.Sington().GetNowLevelData(1).nowStars = 1;
        StartLevel();
        Do("drive Stop1", "wait 0.1");
        // After the first stop one mission is left, and the 4-second wait lets boarding finish
        // before the bus is driven on.
        Assert.Equal(1, Rule.MissionLeftCount());
        Do("wait 4", "drive Stop2", "wait 5", "drive FinalPoint", "wait 10");

        Assert.True(Rule.uiCtrl.win.activeSelf);
        Assert.Equal("5/5", Rule.uiCtrl.goodText.text);
        Assert.Equal("x2", Rule.uiCtrl.starCountText.text);
        Assert.NotEqual("0", Rule.uiCtrl.timeBonusText.text);
        Assert.Equal("50200", Rule.uiCtrl.totalBonus.text);
        // 2 * 100 + 5 * 10000 = 50200, the same figure as the totalBonus text.
        Assert.Equal(2 * 100 + 5 * 10000, Main.Sington().GetUserData().money);
        Assert.Equal(3, Main.Sington().GetNowLevelData(1).nowStars);
        Assert.True(Main.Sington().GetNowLevelData(2).isunlcok);
        Assert.True(Shown("Star3"));
        Assert.True(Shown("winOver"));
        Assert.True(Shown("ToBuyNewCar"));
        Assert.True(Shown("RateOver"));
        // A won level leaves the game frozen at time scale 0.
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TimeEqualToTheOneStarThresholdEarnsNoStar()
    {
        // Uses level 2, whose 40-second time is, by the test's name, exactly the one-star
        // threshold; posting MissionComplete directly skips the drive.
        Main.Sington().GetUserData().nowlevel = 2;
        StartLevel();
        Rule.time = 40f;
        NotificationCenter.DefaultCenter.PostNotification(Rule, "MissionComplete");
        Do("wait 3");
        Assert.Equal("x0", Rule.uiCtrl.starCountText.text);
        Assert.Equal(0, Main.Sington().GetUserData().money);
    }

    [Fact]
    public void RunningOutOfTimeShowsTheFailScreenOnce()
    {
        StartLevel();
        // After 120 seconds the clock has run out; the extra 3 seconds check that the timeout and
        // fail sounds are each logged once, not on every frame.
        Do("wait 120", "wait 3");
        Assert.True(Rule.isFail);
        Assert.True(Rule.uiCtrl.fail.activeSelf);
        Assert.Equal("Time Out!", Rule.uiCtrl.infoText.text);
        Assert.Equal(1, Logged("Sound: TimeOut"));
        Assert.Equal(1, Logged("Sound: Fail"));
    }

    [Fact]
    public void SkippingBoardingSeatsEveryoneAtTheStop()
    {
        StartLevel();
        Do("drive Stop1", "wait 1.2");
        Assert.True(Rule.uiCtrl.skipButton.gameObject.activeSelf);
        // Skipping at the first stop seats everyone there at once: 2 of 5 are counted good, two
        // wait in the get-off list and none are left boarding.
        Do("click GameRule OnSkipButtonClick", "wait 0.6");
        Assert.Equal("2/5", Rule.uiCtrl.goodText.text);
        Assert.Equal(2, Rule.busRoadInfo.getOffList.Count);
        Assert.Empty(Rule.busRoadInfo.currentGetInList);
        Assert.True(Rule.userCar.canControl);
        Assert.False(Rule.uiCtrl.skipButton.gameObject.activeSelf);
        Assert.Equal(1, Rule.MissionLeftCount());
    }

    [Fact]
    public void HudShowsMinutesSecondsAndSpeedAndReversingIsCapped()
    {
        StartLevel();
        // 125.7 seconds shows as 02:05 (2 minutes, 5 seconds, the fraction dropped), and 10 units
        // per second forward shows as 36 (10 * 3.6).
        Rule.time = 125.7f;
        Rule.userCar.Rigidbody.velocity = new Vector3(0f, 0f, 10f);
        Do("wait 0.02");
        Assert.Equal("02:05", Rule.uiCtrl.gameTimeText.text);
        Assert.Equal("36", Rule.uiCtrl.speedText.text);

        Rule.userCar.motorInput = -1f;
        Rule.userCar.Rigidbody.velocity = new Vector3(0f, 0f, -20f);
        Do("wait 0.04");
        // Reversing at 20 units per second is cut back to 90 / 3 * 0.5 = 15.
        Assert.Equal(90f / 3f * 0.5f, Rule.userCar.Rigidbody.velocity.magnitude, 3);
    }

    [Fact]
    public void PauseFreezesTheClockAndCamerasAndMenuButtonsWork()
    {
        // ShowPause is ignored while the intro is still running, so the pause panel stays off
        // until SkipOpenning.
        Do("load ingameDay", "click GameRule ShowPause");
        Assert.False(Rule.uiCtrl.pause.activeSelf);
        Do("click GameRule SkipOpenning", "wait 1", "click GameRule ShowPause");
        var time = Rule.time;
        Do("wait 1");
        Assert.Equal(time, Rule.time);
        Assert.True(Shown("Pause"));
        Do("click GameRule HidePause", "wait 1.1");
        Assert.False(Rule.uiCtrl.pause.activeSelf);
        // The clock stands still while paused, and after unpausing it counts down.
        Assert.True(Rule.time < time);

        // The camera button cycles through three views: Camera2 with its own target, then a view
        // that hides the dashboard, then back to index 0.
        Do("click GameRule CameraNextChange");
        Assert.Equal("Camera2", Rule.followCamera.current.name);
        Assert.Equal("CameraTarget2", Rule.followCamera.target.name);
        Do("click GameRule CameraNextChange", "wait 0.5");
        Assert.False(Shown("UIDashboard"));
        Do("click GameRule CameraNextChange");
        Assert.Equal(0, Rule.nowCameraIndex);

        Do("click GameRule OnReset", "wait 0.1");
        Assert.Equal("ingameDay", Application.loadedLevelName);
        // With TimeManager.scale at 0, OnNextLevel still leaves the time scale at 1, moves the
        // saved level on to 2 and loads the Garage scene.
        TimeManager.scale = 0f;
        Do("click GameRule OnNextLevel", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(2, Main.Sington().GetUserData().nowlevel);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void RidingTheCarHidesThePlayerAndGettingOutPutsHimBack()
    {
        StartLevel();
        Do("trigger RideTrigger Player enter");
        Assert.False(Rule.player.activeSelf);
        Assert.Equal("Car", Rule.followCamera.target.name);
        Do("click RideTrigger UnRide");
        Assert.True(Rule.player.activeSelf);
        // Getting out puts the player back at z 195 and makes him the camera target again.
        Assert.Equal(195f, Rule.player.transform.position.z, 3);
        Assert.Same(Rule.player.transform, Rule.followCamera.target);
    }

    [Fact]
    public void StarBarPlacesTheThresholdsAndShowsEachStarOnce()
    {
        StartLevel();
        var bar = Get<ShowUIStarsContr>("StarBar");
        // The three star thresholds sit at x 100, 200 and 300 on the bar; at 89 seconds left only
        // ShowStar3 is shown and showStarFlag[2] stays false.
        Assert.Equal(new[] { 100f, 200f, 300f }, bar.Stars.Select(s => s.rectTransform.anchoredPosition.x));
        Rule.time = 89f;
        Do("wait 0.5");
        Assert.True(Shown("ShowStar3"));
        Assert.False(Shown("ShowStar2"));
        Assert.False(bar.showStarFlag[2]);
    }

    [Fact]
    public void StadiumPiecesReactToThePlayer()
    {
        Do("load ingameDay", "wait 0.28");
        // 0.28 seconds into the scene the door colour is about (0.5, 0) in red and green.
        var door = Get<Renderer>("ColorDoor").material;
        Assert.Equal(0.5f, door.color.r, 0.05f);
        Assert.Equal(0f, door.color.g, 0.05f);
        Do("click GameRule SkipOpenning", "wait 1");
        var handUp = Get<HandUP>("Dancers");
        // Entering twice still raises between one and four dancers, and the count kept by HandUP
        // matches the animators that received a trigger.
        Do("trigger Dancers Player enter", "trigger Dancers Player enter");
        var raised = handUp.person.Count(p => p.GetComponent<Animator>().triggers.Count > 0);
        Assert.InRange(handUp.handUpCount, 1, 4);
        Assert.Equal(handUp.handUpCount, raised);
        Do("trigger Dancers Player exit");
        Assert.True(handUp.HandUpFlag);

        var fan = Get<RandomObjectInHand>("Fan");
        // pesent 100 gives exactly one active object in hand, pesent 0 gives none.
        fan.pesent = 100;
        fan.ChangeObject();
        Assert.Single(fan.inHandObjects, o => o.activeSelf);
        fan.pesent = 0;
        fan.ChangeObject();
        Assert.DoesNotContain(fan.inHandObjects, o => o.activeSelf);

        Do("trigger SpaceSkip Player enter");
        // SpaceSkip puts the player at z 300 facing along +z.
        Assert.Equal(300f, Rule.player.transform.position.z, 3);
        Assert.Equal(1f, Rule.player.transform.forward.z, 3);

        Do("trigger SquareMusic Player enter");
        Assert.Equal("NearSpuare", MasterAudio.CurrentPlaylist);
        Do("trigger SquareMusic Player exit");
        Assert.Equal("InGame", MasterAudio.CurrentPlaylist);

        var flashes = Get<CameraFlashEffect>("CameraFlashes").effects;
        var flashed = false;
        // Up to 60 steps of 0.1 seconds (6 seconds) are given for any flash to scale above 0.1.
        for (int i = 0; i < 60 && !flashed; i++)
        {
            Do("wait 0.1");
            flashed = flashes.Any(f => f.localScale.x > 0.1f);
        }
        Assert.True(flashed);
    }
}
