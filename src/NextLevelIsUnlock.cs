/*
 * Shows its game object only while the level after the user's current level exists and is still
 * locked, checking on Start and whenever CheckShow is called.
 */
using UnityEngine;

public class NextLevelIsUnlock : MonoBehaviour
{
    #region Enter Inspector
    #endregion

    #region Enter code
    void Start()
    {
        CheckShow();
    }

    public void CheckShow()
    {
        // Null level data hides the object; the && short-circuit skips the isunlcok read when the
        // data is null.
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) != null && !Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).isunlcok)
        {
            gameObject.SetActive(true);
        }
        else {
            gameObject.SetActive(false);
        }
    }

    #endregion
}
