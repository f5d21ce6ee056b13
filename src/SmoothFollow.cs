using System;
using UnityEngine;

/// <summary>
/// The main camera: follows target from behind and above by the chosen named preset, looking at it.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    [Serializable]
    public class CameraPreset
    {
        public string name;
        public float distance;
        public float height;
    }

    public Transform target;
    public CameraPreset[] cameras;
    public CameraPreset current;

    void Update()
    {
        UpdateCamera(false);
    }

    public void ChangeTarget(Transform newTarget)
    {
        target = newTarget;
    }

    /// <summary>
    /// Jumps to the preset, or eases into it with blend.
    /// </summary>
    public void ChangeCameraByName(string cameraName, bool blend = false)
    {
        current = Array.Find(cameras, c => c.name == cameraName);
        if (!blend)
        {
            UpdateCamera(true);
        }
    }

    /// <summary>
    /// After delay, fades out for fade seconds and jumps to the preset while the screen is dark.
    /// </summary>
    public void ChangeCameraByNameWithFade(string cameraName, float fade, float delay = 0f)
    {
        DG.Tweening.DOVirtual.DelayedCall(delay, () =>
        {
            FadeEffect.DoFade(fade, () => ChangeCameraByName(cameraName), null, 0);
        });
    }

    public void UpdateCamera(bool immediately)
    {
        if (target == null || current == null)
        {
            return;
        }
        var wanted = target.position - target.forward * current.distance + Vector3.up * current.height;
        transform.position = immediately ? wanted : Vector3.Lerp(transform.position, wanted, 5f * Time.deltaTime);
        transform.LookAt(target);
    }
}
