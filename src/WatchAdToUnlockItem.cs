/*
 * Shows one dialog offering to buy an item or unlock it by watching a reward video. The static
 * AddInfo replaces any open dialog with a new one from the "WatchAdToUnlockItem" resource, placed
 * under the object named "FWindow". It stores a target object and the message names to send it.
 * Buying, finishing a video or closing each destroy the dialog, and the first two also send their
 * message to the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchAdToUnlockItem : ZallalinComponent
{
	/// <summary>
	/// The dialog currently open, so a new AddInfo call can remove it first.
	/// </summary>
	private static WatchAdToUnlockItem sington;

	public Text info;

	public Transform body;

	public GameObject messTarget;

	public string buyFunction;

	public string watchadFunction;

	public Text itembuyText;

	public Image buttonimage;

	public Sprite noad;

	public Sprite havead;

	public void OnBuy()
	{
		Debug.Log(gameObject.name);
		// Sends buyFunction by name with SendMessage, so any script on messTarget with a method of
		// that name responds.
		messTarget.SendMessage(buyFunction);
		Destroy(gameObject);
	}

	private void Update()
	{
		// Swaps the button sprite every frame to show whether a video is ready.
		if (ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
		{
			buttonimage.sprite = havead;
		}
		else
		{
			buttonimage.sprite = noad;
		}
	}

	public void OnWatchAd()
	{
		// With no watch-ad message set, as AddInfo's default gives, the button does nothing.
		if (watchadFunction != string.Empty)
		{
			if (ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
			{
				// Passes this dialog, so the SDK reports completion to OnUnityVideoAdCompleted
				// below.
				ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
			}
			else
			{
				InfoWindowsCtrl.AddInfo(gameObject, "No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION.");
			}
		}
	}

	public override void OnUnityVideoAdCompleted()
	{
		messTarget.SendMessage(watchadFunction);
		Destroy(gameObject);
	}

	public void Close()
	{
		Destroy(gameObject);
	}

	public static void AddInfo(GameObject target, string info, string itemtext = "", string buyFunction = "", string watchadFunction = "")
	{
		if (sington != null)
		{
			Destroy(sington.gameObject);
		}
		sington = ((GameObject)Instantiate(Resources.Load("WatchAdToUnlockItem"))).GetComponent<WatchAdToUnlockItem>();
		// Reparenting changes the local scale, so it is set back to one and the dialog is centred
		// on its parent.
		sington.transform.parent = GameObject.Find("FWindow").transform;
		sington.transform.localScale = Vector3.one;
		sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		sington.info.text = info;
		sington.itembuyText.text = itemtext;
		sington.messTarget = target;
		sington.buyFunction = buyFunction;
		sington.watchadFunction = watchadFunction;
	}
}
