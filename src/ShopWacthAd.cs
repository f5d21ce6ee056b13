/*
 * Runs a shop offer that grants coins for watching reward videos, with limits kept in PlayerPrefs
 * across sessions. Three UI panels ("WatchAd", "NoAdToWatch", "Wait") are switched by UITween.
 * "CanWatch" marks whether videos are allowed, "CanWatchTimes" counts videos watched and
 * "LastReTime" holds the end of the cooldown in seconds. Start restores the state, Update follows
 * ad readiness and the countdown, and OnUnityVideoAdCompleted pays out and may start a cooldown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShopWacthAd : ZallalinComponent
{
	public bool nowAdState;

	public bool wait;

	public double lastTime;

	public Text text;

	public int coinCount = 1000;

	private void Start()
	{
		nowAdState = ZallalinSDK.Instance().IsRewardUnityVideoAdReady();
		// A stored 0 means a cooldown was in progress when the scene last closed. The saved end
		// time is then reloaded and the timer shown.
		if (PlayerPrefs.GetInt("CanWatch", 1) == 1)
		{
			if (nowAdState)
			{
				UITween.SetTweenTarget("WatchAd");
				UITween.SetTweenHide("NoAdToWatch");
				UITween.SetTweenHide("Wait");
			}
			else
			{
				UITween.SetTweenHide("WatchAd");
				UITween.SetTweenTarget("NoAdToWatch");
				UITween.SetTweenHide("Wait");
			}
			return;
		}
		lastTime = double.Parse(PlayerPrefs.GetString("LastReTime"));
		wait = true;
		UITween.SetTweenHide("WatchAd");
		UITween.SetTweenHide("NoAdToWatch");
		UITween.SetTweenTarget("Wait");
	}

	private void Update()
	{
		// Reacts only to the first frame the SDK becomes ready, and during a cooldown it just
		// records that.
		if (!nowAdState && ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
		{
			nowAdState = true;
			if (!wait)
			{
				UITween.SetTweenTarget("WatchAd");
				UITween.SetTweenHide("NoAdToWatch");
				UITween.SetTweenHide("Wait");
			}
		}
		if (wait)
		{
			// Seconds left, counted in the clock's seconds since year 1, so a new year does not reset the count.
			float secondsLeft = (float)(lastTime - DateTime.Now.Ticks / (double)TimeSpan.TicksPerSecond);
			// Rounds up, so 61 seconds left shows 2 and 1 second shows 1.
			int minutesLeft = (int)Mathf.Ceil(secondsLeft / 60f);
			text.text = minutesLeft.ToString();
			if (secondsLeft <= 0f)
			{
				wait = false;
				// Reopens the offer for later sessions as well as this one.
				PlayerPrefs.SetInt("CanWatch", 1);
				if (nowAdState)
				{
					UITween.SetTweenTarget("WatchAd");
					UITween.SetTweenHide("NoAdToWatch");
					UITween.SetTweenHide("Wait");
				}
				else
				{
					UITween.SetTweenHide("WatchAd");
					UITween.SetTweenTarget("NoAdToWatch");
					UITween.SetTweenHide("Wait");
				}
			}
		}
	}

	public void OnWatchVideo()
	{
		ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
	}

	public override void OnUnityVideoAdCompleted()
	{
		GoogleAnalyticsV4.instance.LogEvent("Watch Free Coin Ad", "Coin Count :" + coinCount + " --> Time : " + Time.time, "money", 0L);
		Debug.Log(gameObject.name + "OnUnityVideoAdCompleted -> Add Coin Count :" + coinCount);
		ChangeCoin(coinCount);
		// The cooldown end is now plus 600 seconds (ten minutes), stored as text in seconds.
		PlayerPrefs.SetString("LastReTime", (DateTime.Now.Ticks / (double)TimeSpan.TicksPerSecond + 600.0).ToString());
		PlayerPrefs.SetInt("CanWatchTimes", PlayerPrefs.GetInt("CanWatchTimes", 0) + 1);
		// Only the third video in a row starts the saved cooldown and resets the count. After the
		// first two, wait stays false, so the offer returns as soon as the next video is ready.
		if (PlayerPrefs.GetInt("CanWatchTimes", 0) >= 3)
		{
			PlayerPrefs.SetInt("CanWatch", 0);
			PlayerPrefs.SetInt("CanWatchTimes", 0);
			wait = true;
		}
		else
		{
			wait = false;
		}
		nowAdState = false;
		lastTime = double.Parse(PlayerPrefs.GetString("LastReTime"));
		// The "Wait" panel is shown after every video, even without a cooldown, until Update sees
		// a new video ready.
		UITween.SetTweenHide("WatchAd");
		UITween.SetTweenHide("NoAdToWatch");
		UITween.SetTweenTarget("Wait");
	}

	public void ChangeCoin(int count)
	{
		Main.Sington().GetUserData().money += count;
	}
}
