// Stand-in for the ad SDK: no ads are shown. A reward video is ready only when the host or a test turns
// rewardVideoReady on; watching a ready one completes it at once.
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
    public virtual void OnUnityVideoAdCompleted()
    {
    }
}

public class ZallalinSDK
{
    static readonly ZallalinSDK instance = new ZallalinSDK();

    /// <summary>Off until the host or a test turns it on.</summary>
    public bool rewardVideoReady;

    public static ZallalinSDK Instance()
    {
        return instance;
    }

    public bool IsRewardUnityVideoAdReady()
    {
        return rewardVideoReady;
    }

    public void WatchRewardUnityVideoAd(ZallalinComponent component)
    {
        if (rewardVideoReady)
            component.OnUnityVideoAdCompleted();
    }

    public void change_priority(int priority)
    {
    }

    public void ShowInterstisialAdmob(string placement)
    {
        Debug.Log("Interstitial ad");
    }
}
