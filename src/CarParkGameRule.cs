/*
 * Runs one level of the bus parking game from setup to the win or fail screen. Start loads the
 * level, its passengers and the player's bus, then runs a timed intro camera sequence that hands
 * control to the driver. After that, events from the notification center drive the level: parking,
 * boarding and a completed mission. Update counts down the time limit and also caps reverse speed.
 * The two boarding flags, currentParkingMission and missionCount decide when the last stop is
 * reached, and ShowWinUI then turns the time left and the boarded passengers into stars and money.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using WelbeVel.Rateme;

public class CarParkGameRule : MonoBehaviour
{
    /// <summary>
    /// Phases of a level, held in gameState. The intro sets starting, StartRacing sets running, and
    /// pause and stop are not assigned anywhere in this class.
    /// </summary>
    public enum GameState
    {
        starting = 0,
        running = 1,
        pause = 2,
        stop = 3,
    }

    public SmoothFollow followCamera;
    public GameObject player;
    public RCCCarControllerV2 userCar;
    public BusRoadInfo busRoadInfo;
    public string[] cameraList;
    public CarParkUICtrl uiCtrl;
    public int nowCameraIndex;
    /// <summary>
    /// Seconds left for a normal level; Start replaces it with the level's Time. In an editor level
    /// it starts at 1 and counts up instead.
    /// </summary>
    public float time = 100f;
    public float hp = 3f;

    public bool loadExcelData = false;

    public ChangeCamera changeCamera_Start;
    public GameState gameState;
    public GameObject footballSpuare_Inside;
    public GameObject footballSpuare_Inside_Stars;
    public Transform[] startCameraPoint;

    public bool isFail;
    public bool iswin;
    public bool EditorLevel;
    public TrafficCtrlCenter trafficCtrlCenter;

    public LevelCreator levelCreator;
    public PeoplePrefabLoader levelPeoplePrefabLoader;

    /// <summary>
    /// Data for the current level. Start fills it only for normal levels, so an editor level must
    /// already have it set, because the passenger setup reads its peopleCount.
    /// </summary>
    public GameDataEditor.GDELevelDataData currentLevelData;

    public int _nowLevel;

    /// <summary>
    /// 随机人员列表
    /// </summary>
    public List<DancePeople> peopleList = new List<DancePeople>();

    // 好评配置
    public int goodRewardRation = 10000;

    /// <summary>
    /// Current level number, read fresh from the saved user data on every access.
    /// </summary>
    public int level
    {
        get { return Main.Sington().GetUserData().nowlevel; }
    }

    /// <summary>
    /// Number of boarding areas still to serve; recomputed on every read by MissionLeftCount.
    /// </summary>
    public int missionCount
    {
        get { return MissionLeftCount(); }
    }

    public SpecialArea[] specialAreaList;
    public float specialAreaMaxDistance = 30f;
    public float specialAreaViewDuration = 1f;

    // 车库目标
    public ParkingLotArrow parkingLotArrow;
    public ArrowPositionList arrowPositionList;

    /// <summary>
    /// 是否启用外部停车场方向指引开车门；
    /// 目前是将 车门打开方向以 停车场方向作为判断
    /// </summary>
    public bool enableOutSideParkingLotOpenDoor = true;

    /// <summary>
    /// 速度显示的系数
    /// </summary>
    public float speedScale = 1.5f;

    /// <summary>
    /// 空车开门时间
    /// </summary>
    public float emptyBusDoorDuration = 2.5f;

    public VehicleDetailControl[] vehicleDetailControls;

    public float engineRmpSlotMaxDelataSpeed = 0.2f;
    public float vehicleSteeringWheelMoveSpeed = 30f;
    /// <summary>
    /// 倒车最大速度比例，最大速度会压制在改比例；达到手感自身的要求
    /// </summary>
    public float backwardSpeedMaxPercent = 0.5f;
    /// <summary>
    /// 倒车最大转速比例，显示界面速度表的转速的比例；
    /// </summary>
    public float backwardEngineRpmPercent = 0.5f;

    /// <summary>
    /// Static handle to the game rule; each Awake overwrites it, so the most recent instance wins.
    /// </summary>
    public static CarParkGameRule instanse;

    private void Awake()
    {
        instanse = this;
        // Screens wider than 2000 pixels are switched to 1280x768 fullscreen.
        if (Screen.width > 2000)
        {
            Screen.SetResolution(1280, 768, true);
        }
    }

    /// <summary>
    /// Setup depends on order. The level has to exist before passengers are placed in its areas,
    /// and the car has to exist before the camera, traffic and vehicle display can be wired to it.
    /// </summary>
    void Start()
    {
        #region Init Class
        try
        {
            ZallalinSDK.Instance().change_priority(1);
            ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        }
        catch
        {
            Debug.Log("ShowInterstisialAdmob Error");
        }

        // Each name here must match a method on this class with a Notification parameter, because
        // the notification center calls the observer by that name.
        NotificationCenter.DefaultCenter.AddObserver(this, "ParkComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "ParkComplete_Final");
        NotificationCenter.DefaultCenter.AddObserver(this, "BusPeopleGoInOver");
        NotificationCenter.DefaultCenter.AddObserver(this, "BusPeopleGoOffOver");
        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "HitSomeThing");
        NotificationCenter.DefaultCenter.AddObserver(this, "RideCar");
        NotificationCenter.DefaultCenter.AddObserver(this, "UnRideCar");

        NotificationCenter.DefaultCenter.AddObserver(this, "FreshGoodCount");

        Invoke("PlayMusic", 0.1f);
        #endregion

        #region Create LevelCreator

        // Normal levels build the prefab named after the saved level number. Editor levels skip
        // this branch, so levelCreator must already be assigned in the scene.
        if (!EditorLevel)
        {
            _nowLevel = Main.Sington().GetUserData().nowlevel;
            levelCreator = (Instantiate(Resources.Load("Level/Level" + Main.Sington().GetUserData().nowlevel)) as GameObject).GetComponent<LevelCreator>();
            currentLevelData = Main.Sington().GetNowLevelData(level);
            time = currentLevelData.Time;


        }
        else
            time = 1;
        #endregion

        levelCreator.InstantiateLevel();

        #region Create Level People
        levelPeoplePrefabLoader = Instantiate(levelCreator.currentLevelMap.peoplePrefabLoader.gameObject).GetComponent<PeoplePrefabLoader>();


        for (int i = 0; i < levelCreator.motorGetOnAreaList.Count; i++)
        {
            // The clamp reuses the last people count when there are more areas than counts. For
            // example, with 3 areas and counts {4, 6}, area 2 gets 6 people. An empty count list
            // would give index -1.
            peopleList.AddRange(levelCreator.motorGetOnAreaList[i].CreatePeople(levelPeoplePrefabLoader, currentLevelData.peopleCount[Mathf.Clamp(i, 0, currentLevelData.peopleCount.Count - 1)]));
        }
        #endregion

        #region Create Car

        var car = Instantiate(Resources.Load("Bus/" + Main.Sington().GetUserData().nowcar),
            levelCreator.startPoint.transform.position, levelCreator.startPoint.transform.rotation) as GameObject;

        userCar = car.GetComponent<RCCCarControllerV2>();
        busRoadInfo = car.GetComponentInChildren<BusRoadInfo>();

        levelCreator.startPoint.SetActive(false);

        arrowPositionList = userCar.gameObject.GetComponentInChildren<ArrowPositionList>();
        // Traffic is told to track the newly spawned bus rather than the on-foot player.
        trafficCtrlCenter.playerTarget = car.transform;

        // Every vehicle display found in the scene, not only the bus, gets the shared speed scale
        // and needle settings.
        vehicleDetailControls = FindObjectsOfType<VehicleDetailControl>();

        for (int i = 0; i < vehicleDetailControls.Length; i++)
        {
            vehicleDetailControls[i].speedScale = speedScale;
            vehicleDetailControls[i].Init(HeadlightState.None, WarningFlag.None);
            vehicleDetailControls[i].engineRmpSlot.maxDelataSpeed = this.engineRmpSlotMaxDelataSpeed;
            vehicleDetailControls[i].vehicleSteeringWheelMoveSpeed = this.vehicleSteeringWheelMoveSpeed;
        }

        #endregion

        #region Deal Level Final Floor

        // While any boarding area remains, the final sprint point stays hidden.
        // CheckBusParkMissionComplete shows it again once the count reaches zero.
        if (missionCount != 0 && levelCreator.finalPoint != null)
        {
            levelCreator.finalPoint.SetActive(false);
        }

        #endregion

        // Fills the passenger counter in the UI before any passenger has boarded.
        FreshGoodCount(null);
        StartCoroutine("CameraDeal");
    }

    /// <summary>
    /// Intro fly-over across three start camera points, with the driver locked out. The camera
    /// changes at 0, 5 and 10 seconds, and racing begins after 14.5 seconds.
    /// </summary>
    IEnumerator CameraDeal()
    {
        UITween.SetTweenHide("AllUI");
        UITween.SetTweenTarget("SkipButton");
        gameState = GameState.starting;
        userCar.canControl = false;
        followCamera.ChangeTarget(startCameraPoint[0]);
        followCamera.ChangeCameraByName("StartCamera1", false);
        yield return new WaitForSeconds(5);
        followCamera.ChangeTarget(startCameraPoint[1]);
        followCamera.ChangeCameraByNameWithFade("StartCamera2", 0.5f, 0.1f);

        yield return new WaitForSeconds(5F);
        followCamera.ChangeTarget(startCameraPoint[2]);
        followCamera.ChangeCameraByNameWithFade("StartCamera3", 0.5f, 0.1f);

        yield return new WaitForSeconds(4.5f);
        StartCoroutine(StartRacing());
    }

    public void SkipOpenning()
    {
        // Stopping the intro before StartRacing keeps StartRacing from being started a second time
        // by the intro's own end.
        StopCoroutine("CameraDeal");
        StartCoroutine(StartRacing());
    }

    /// <summary>
    /// Starts play: switches to the chosen driving camera, shows the game UI and gives the driver
    /// control after half a second. It removes the intro object a second later, and on level 1 it
    /// also queues the first tip.
    /// </summary>
    IEnumerator StartRacing()
    {
        UITween.SetTweenShow("SkipButton");

        ChangeCameraByName(cameraList[nowCameraIndex], true);

        yield return new WaitForSeconds(0.5f);

        MasterAudio.StartPlaylist("InGame");
        UITween.ShowTween("AllUI");
        gameState = GameState.running;
        userCar.canControl = true;
        yield return new WaitForSeconds(1);
        Destroy(footballSpuare_Inside);
        if (Main.Sington().GetUserData().nowlevel == 1)
        {
            Invoke("ShowTip1", 2f);
        }
    }

    void ShowTip1()
    {
        Instantiate(Resources.Load("Tip1"));
    }

    void ShowTip1Two()
    {
        Instantiate(Resources.Load("Tip1-2"));
    }

    public void ShowTip2()
    {
        Instantiate(Resources.Load("Tip2"));
    }

    void PlayMusic()
    {
        MasterAudio.StartPlaylist("Openning");
        MasterAudio.PlaySound("CrowdLoopBig");
    }

    void Update()
    {
        // Reverse cap: when reversing above the allowed share of maxspeed, velocity is reset to a
        // third of that share. For example, with maxspeed 90 and a percent of 0.5, reversing above
        // 45 drops the speed to 15.
        if (userCar.motorInput < -0.05 && userCar.speed > userCar.maxspeed * backwardSpeedMaxPercent)
        {
            userCar.Rigidbody.velocity = userCar.Rigidbody.velocity.normalized * (userCar.maxspeed / 3f * backwardSpeedMaxPercent);
        }

        if (!EditorLevel)
        {
            // The countdown pauses during the intro, during parking stops (canControl false) and
            // after the level has been won or lost.
            if (time > 0 && userCar.canControl && !isFail && !iswin)
                time -= Time.deltaTime;
        }
        else
        {
            time += Time.deltaTime;
        }

        // isFail makes the time-out path run only once. Editor levels never reach it because their
        // time only grows from 1.
        if (time <= 0 && !isFail)
        {
            isFail = true;
            uiCtrl.ShowInfo("Time Out!");
            DOVirtual.DelayedCall(1f, ShowFail);
            MasterAudio.PlaySound("TimeOut");
        }
    }

    /// <summary>
    /// Freezes game time through TimeManager before opening the fail panel; the menu and reset
    /// handlers set the scale back to 1.
    /// </summary>
    void ShowFail()
    {
        ZallalinSDK.Instance().change_priority(1);
        ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        TimeManager.scale = 0;
        uiCtrl.OpenFail();
    }

    /// <summary>
    /// The bus has stopped in a parking spot. The driver is locked out and busPeopleGoInFlag stays
    /// set until BusPeopleGoInOver, which holds CheckBusParkMissionComplete back. The skip button
    /// appears one second later.
    /// </summary>
    void ParkComplete(NotificationCenter.Notification note)
    {
        MasterAudio.PlaySound("vehicleBrake");
        ChangeCameraByName("Camera2", false);
        userCar.canControl = false;
        busPeopleGoInFlag = true;
        DOVirtual.DelayedCall(1F, () => { uiCtrl.ToggleSkipButton(true); }, false);
    }

    /// <summary>
    /// Same as ParkComplete, but it uses the final-stop camera.
    /// </summary>
    void ParkComplete_Final(NotificationCenter.Notification note)
    {
        MasterAudio.PlaySound("vehicleBrake");
        ChangeCameraByName("Camera_Final", false);
        userCar.canControl = false;
        busPeopleGoInFlag = true;
        DOVirtual.DelayedCall(1F, () => { uiCtrl.ToggleSkipButton(true); }, false);
    }

    /// <summary>
    /// Boarding has finished, so the hold is released and the stop is checked for completion.
    /// </summary>
    void BusPeopleGoInOver(NotificationCenter.Notification note)
    {
        busPeopleGoInFlag = false;
        CheckBusParkMissionComplete();

        if (Main.Sington().GetUserData().nowlevel == 1)
        {
            Invoke("ShowTip2", 2f);
        }
    }

    /// <summary>
    /// Unloading has finished; it posts MissionComplete, and this object handles that notification
    /// itself in MissionComplete.
    /// </summary>
    void BusPeopleGoOffOver(NotificationCenter.Notification note)
    {
        busPeopleGooffFlag = false;
        NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");

    }

    public bool busPeopleGoInFlag;
    public bool busPeopleGooffFlag;
    public bool showLevelOneFirstStationComplete = false;
    /// <summary>
    /// Closes out a parking stop once neither boarding nor unloading is pending. It hides the door
    /// prompts, turns passengers who just boarded into passengers due to get off, and gives control
    /// back. When no boarding areas remain, it shows the final point, or declares a win after 2
    /// seconds if the level has none.
    /// </summary>
    public void CheckBusParkMissionComplete()
    {
        if (busPeopleGoInFlag || busPeopleGooffFlag)
            return;

        UITween.HideTween("OpenBusDoor");
        UITween.HideTween("OpenBackDoor");
        SoundsStmosphere.Instance.CloseBusDoor();

        // This one-time tip is tied to level 2, and the flag keeps it from showing again on later
        // stops of the same level.
        if (showLevelOneFirstStationComplete == false && level == 2)
        {
            Invoke("ShowTip1Two", 1f);
            showLevelOneFirstStationComplete = true;
        }
        uiCtrl.ToggleSkipButton(false);
        busRoadInfo.getOffList.AddRange(busRoadInfo.currentGetInList);
        busRoadInfo.currentGetInList.Clear();
        userCar.canControl = true;

        // The half-second delay lets the parking camera stay briefly before the driving camera
        // returns.
        DOVirtual.DelayedCall(0.5f, () =>
        {
            ChangeCameraByName(cameraList[nowCameraIndex], false);
        });





        // 是否还有剩余的目标，如果没有则显示终点信息
        if (missionCount == 0)
        {
            // 是否存在 冲刺地点
            if (levelCreator.finalPoint != null)
            {
                levelCreator.finalPoint.SetActive(true);
            }
            else
            {
                // 否则直接弹出胜利提示
                DOVirtual.DelayedCall(2f, () =>
                {
                    MissionComplete(null);
                });
            }

        }
    }

    /// <summary>
    /// Marks the level as won, which also stops the countdown in Update, and then runs the win
    /// sequence.
    /// </summary>
    private void MissionComplete(NotificationCenter.Notification note)
    {
        ZallalinSDK.Instance().change_priority(1);
        ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        iswin = true;
        MissionCompleteWithDelay();
    }

    /// <summary>
    /// Game time is frozen before the win UI appears. ShowWinUI therefore runs through
    /// DOVirtual.DelayedCall with its default settings rather than through a coroutine wait.
    /// </summary>
    void MissionCompleteWithDelay()
    {
        TimeManager.scale = 0;
        MasterAudio.StopAllPlaylists();
        MasterAudio.PlaySound("LevelComplete");
        DOVirtual.DelayedCall(0.3f, ShowWinUI);
    }

    private void RideCar(NotificationCenter.Notification note)
    {
        player.SetActive(false);
        followCamera.ChangeCameraByName("Camera2", true);
        // Both ride handlers expect the notification data to hold a RideTriger under the key
        // "RideCar". Any other type makes the cast return null and the next access throws.
        followCamera.target = (note.data["RideCar"] as RideTriger).car.transform;
    }

    private void UnRideCar(NotificationCenter.Notification note)
    {
        player.SetActive(true);
        player.transform.position = (note.data["RideCar"] as RideTriger).transform.position;
        followCamera.ChangeCameraByName("Camera1", true);
        followCamera.target = player.transform;
    }

    /// <summary>
    /// Each star is earned when the time left is above that star's threshold g1st, g2st or g3st.
    /// Each earned star adds 0.3 seconds to showDelay, which staggers the later overlays.
    /// </summary>
    void ShowWinUI()
    {

        uiCtrl.OpenWin();
        UITween.SetTweenHide("winOver");
        UITween.SetTweenHide("Star1");
        UITween.SetTweenHide("Star2");
        UITween.SetTweenHide("Star3");
        int starcount = 0;
        float showDelay = 1f;
        if (time > Main.Sington().GetNowLevelData(level).g1st)
        {
            showDelay += .3f;
            UITween.ShowTween("Star1");
            starcount++;
        }

        if (time > Main.Sington().GetNowLevelData(level).g2st)
        {
            UITween.ShowTween("Star2");
            showDelay += .3f;
            starcount++;
        }

        if (time > Main.Sington().GetNowLevelData(level).g3st)
        {
            UITween.ShowTween("Star3");
            showDelay += .3f;
            starcount++;
        }

        int starBonus = 0;
        int newStars = 0;
        // Only stars above the stored best earn coins. For example, a best of 1 and a new result
        // of 3 with money 50 gives newStars = 2 and starBonus = 100.
        if (starcount > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars)
        {
            newStars = starcount - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars;
            starBonus = (starcount - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars) *
                     Main.Sington().GetNowLevelData(level).money;
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars = starcount;
        }
        // Winning unlocks the next level in the data if one exists; at the last level this lookup
        // returns null and nothing is unlocked.
        var nextLevelData = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1);
        if (nextLevelData != null)
        {
            nextLevelData.isunlcok = true;
        }
        // The time row shows the whole seconds left and a tenth of them as its bonus. That time
        // bonus is added neither to the stored money nor to the displayed total.
        uiCtrl.SetWinInfo(
            "x" + newStars, "x" + Main.Sington().GetNowLevelData(level).money,
            starBonus, "x" + (int)time + "s", "x0.1",
            (int)(time * 0.1f), "x" + GetCurrentInCarDancePeople().ToString(), "x" + goodRewardRation,
            GetCurrentInCarDancePeople() * goodRewardRation);
        // For example, 2 new stars at money 50 plus 3 boarded passengers at 10000 each adds 100 +
        // 30000 = 30100.
        Main.Sington().GetUserData().money += starBonus + GetCurrentInCarDancePeople() * goodRewardRation;

        DOVirtual.DelayedCall(showDelay, () => UITween.ShowTween("winOver"));

        // Shows the buy prompt if the player's money now covers the price of any locked car, and
        // stops at the first one found.
        List<string> cars = Main.Sington().GetKeysBySchema("Car");
        for (int i = 0; i < cars.Count; i++)
        {
            GameDataEditor.GDECarData data;
            GameDataEditor.DictionaryExtensions.TryGetCustom(GameDataEditor.GDEDataManager.DataDictionary, cars[i], out data);
            // If TryGetCustom finds no entry for a key, data may be null here.
            if (data.isunlcok == false)
            {
                if (Main.Sington().GetUserData().money >= data.money)
                {
                    DOVirtual.DelayedCall(showDelay, () => UITween.ShowTween("ToBuyNewCar"));
                    break;
                }
            }
        }
        UITween.HideTween("RateOver");
        DOVirtual.DelayedCall(showDelay + 0.5f, () =>
        {
            RatemeLevelHandler.GetInstance().CompleteLevel(level.ToString(),
            () =>
            {
                UITween.ShowTween("RateOver");
            });
        });

    }

    [ContextMenu("AddLevelId")]
    public void AddLevelId()
    {
        // Editor test entry: reports a random level id to the rating handler so that its callback
        // path can be tried.
        RatemeLevelHandler.GetInstance().CompleteLevel(Random.Range(int.MinValue, int.MaxValue).ToString(),
            () =>
            {
                MessageBox.ShowTip("Show Button", "OK", null);
            });
    }

    void HitSomeThing(NotificationCenter.Notification note)
    {
    }

    /// <summary>
    /// Cycles through cameraList and wraps to index 0 after the last entry. It does nothing while
    /// the driver has no control, such as during the intro or a stop.
    /// </summary>
    public void CameraNextChange()
    {
        if (!userCar.canControl)
            return;
        nowCameraIndex++;
        if (nowCameraIndex == cameraList.Length)
        {
            nowCameraIndex = 0;
        }
        ChangeCameraByName(cameraList[nowCameraIndex], false);
    }

    public void ShowPause()
    {
        if (!userCar.canControl)
            return;
        TimeManager.scale = 0;
        uiCtrl.OpenPause();
    }

    public void HidePause()
    {
        TimeManager.scale = 1;
        uiCtrl.ClosePause();
    }

    public void ChangeMusic()
    {
        MasterAudio.ChangePlaylistByName("InGame", true);
    }

    public void OnMenu()
    {
        TimeManager.scale = 1;
        Loading.LoadScene("Cover", "Loading");
    }

    public void OnLevelSelect()
    {
        TimeManager.scale = 1;
        Loading.LoadScene("Garage", "Loading");
    }

    public void OnReset()
    {
        TimeManager.scale = 1;
        Loading.LoadScene(Application.loadedLevelName, "Loading");
    }

    public void OnNextLevel()
    {
        TimeManager.scale = 1;
        // When no data exists for the next level it returns to the cover scene. Otherwise it saves
        // the higher level number and goes through the garage.
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) == null)
        {
            Loading.LoadScene("Cover", "Loading");
        }
        else
        {
            Main.Sington().GetUserData().nowlevel += 1;
            Loading.LoadScene("Garage", "Loading");
        }
    }

    /// <summary>
    /// Counts non-null boarding areas other than the one currently being parked at. For example,
    /// with 3 areas, one of them null and another active, the count is 1.
    /// </summary>
    [ContextMenu("MissionLeftCount")]
    public int MissionLeftCount()
    {
        var count = 0;
        for (int i = 0; i < levelCreator.motorGetOnAreaList.Count; i++)
        {
            if (levelCreator.motorGetOnAreaList[i] != null && levelCreator.motorGetOnAreaList[i] != currentParkingMission)
                count++;
        }
        return count;
    }

    /// <summary>
    /// The Camera2 view follows the bus child CameraTarget2, and every other view follows
    /// CameraTarget. Passing true for ignoreTimedeltaTime also runs UpdateCamera(true) at once.
    /// </summary>
    public void ChangeCameraByName(string targetCameraName, bool ignoreTimedeltaTime = false)
    {
        if (targetCameraName == "Camera2")
        {
            followCamera.target = userCar.transform.FindChild("CameraTarget2");
        }
        else
        {
            followCamera.target = userCar.transform.FindChild("CameraTarget");
        }

        followCamera.ChangeCameraByName(targetCameraName, true);

        if (ignoreTimedeltaTime)
        {
            followCamera.UpdateCamera(true);
        }

        // Only the Camera4 view hides the dashboard; every other camera shows it.
        if (targetCameraName == "Camera4")
        {
            UITween.HideTween("UIDashboard");
            Debug.Log("UITween.HideTween");
        }
        else
        {
            UITween.ShowTween("UIDashboard");
            Debug.Log("UITween.ShowTween");
        }

    }

    /// <summary>
    /// Boarding area the bus is stopped at. MissionLeftCount leaves it out, and the skip button
    /// acts on it.
    /// </summary>
    public BusParkMission currentParkingMission;

    /// <summary>
    /// 取得在车上的人
    /// </summary>
    /// <returns></returns>
    public int GetCurrentInCarDancePeople()
    {
        var count = 0;

        for (int i = 0; i < peopleList.Count; i++)
        {
            if (peopleList[i].HasGetOn())
            {
                count++;
            }
        }

        return count;
    }

    public int GetTotalPeople()
    {
        return peopleList.Count;
    }

    public void FreshGoodCount(NotificationCenter.Notification note)
    {
        uiCtrl.SetGoodInfo(GetCurrentInCarDancePeople(), GetTotalPeople());
    }

    /// <summary>
    /// The skip action waits 0.5 seconds, the same length as the fade, before it runs. The skip
    /// button is hidden even when no stop is active.
    /// </summary>
    public void OnSkipButtonClick()
    {
        if (currentParkingMission != null)
        {
            FadeEffect.DoFade(0.5f, null, string.Empty, 0);
            DOVirtual.DelayedCall(0.5f, () =>
            {
                currentParkingMission.SkipGetIn();
            });
        }

        uiCtrl.ToggleSkipButton(false);
    }

    /// <summary>
    /// The saved isDayTime setting picks the day or the night variant of the in-game scene.
    /// </summary>
    public static void LoadCurrentLevel()
    {
        if (Main.Sington().GetUserData().isDayTime)
        {
            Loading.LoadScene("ingameDay", "Loading");
        }
        else
        {
            Loading.LoadScene("ingameNight", "Loading");
        }
    }
}
