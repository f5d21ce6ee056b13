/*
 * Keeps a reward-video button in step with whether the SDK has a video ready. Update polls
 * readiness every frame but redraws the text and sprite only when the state changes. A click hands
 * off to caller-supplied callbacks instead of playing an ad itself. Completion of a video is
 * forwarded to the finish callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RewardWatchAdButton : ZallalinComponent
{
	public bool adStateFlag;

	public Text adStateAvailableText;

	public Text adStateNoAvailableText;

	public Image adStateImage;

	public Sprite availableSprite;

	public Sprite noAvailableSprite;

	/// <summary>
	/// Each outcome has two callback forms, one without arguments and one that receives this
	/// button, so a single handler can serve several buttons.
	/// </summary>
	public Action availableAction;

	public Action noAvailableAction;

	public Action finishWatchAdAction;

	public Action<RewardWatchAdButton> availableActionButton;

	public Action<RewardWatchAdButton> noAvailableActionButton;

	public Action<RewardWatchAdButton> finishWatchAdActionButton;

	/// <summary>
	/// Holds the state last drawn, so SetAdState runs only on a change.
	/// </summary>
	public bool preAdStateFalg = true;

	public bool showNoVailableAdDialog = true;

	private void Awake()
	{
		// Awake draws the button before the first readiness poll, so adStateFlag still holds its
		// serialized value here.
		SetAdState();
	}

	private void Update()
	{
		adStateFlag = ZallalinSDK.Instance().IsRewardUnityVideoAdReady();
		if (preAdStateFalg != adStateFlag)
		{
			SetAdState();
		}
	}

	[ContextMenu("SetAdState")]
	public void SetAdState()
	{
		if (adStateNoAvailableText != null)
		{
			adStateNoAvailableText.gameObject.SetActive(!adStateFlag);
		}
		if (adStateAvailableText != null)
		{
			adStateAvailableText.gameObject.SetActive(adStateFlag);
		}
		if (adStateImage != null)
		{
			if (adStateFlag)
			{
				adStateImage.sprite = availableSprite;
			}
			else
			{
				adStateImage.sprite = noAvailableSprite;
			}
			// Resizes the image to the new sprite's own pixel size, because the two sprites may
			// differ in size.
			adStateImage.SetNativeSize();
		}
		// Records what was drawn, so that Update skips redrawing until readiness flips.
		preAdStateFalg = adStateFlag;
	}

	public void OnClickWatchVideo()
	{
		if (adStateFlag)
		{
			if (availableAction != null)
			{
				availableAction();
			}
			if (availableActionButton != null)
			{
				availableActionButton(this);
			}
		}
		else
		{
			if (noAvailableAction != null)
			{
				noAvailableAction();
			}
			if (noAvailableActionButton != null)
			{
				noAvailableActionButton(this);
			}
			// With the dialog left on, the player sees the connection message in addition to any
			// callbacks.
			if (showNoVailableAdDialog)
			{
				OnClickNoAvailableVideo();
			}
		}
	}

	public void OnClickNoAvailableVideo()
	{
		InfoWindowsCtrl.AddInfo(gameObject, "Please check your internet connection");
	}

	public override void OnUnityVideoAdCompleted()
	{
		if (finishWatchAdAction != null)
		{
			finishWatchAdAction();
		}
		if (finishWatchAdActionButton != null)
		{
			finishWatchAdActionButton(this);
		}
	}
}
