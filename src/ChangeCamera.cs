/*
 * Runs a timed three-step camera sequence around one target.
 * SmoothChangeToSquareOusideTargetCamera fades to the first named camera point over 0.5s. Invoke
 * then chains to the second point after DelayTime1 and to the third after DelayTime2. The later
 * steps switch without a fade.
 */
using DG.Tweening;
using UnityEngine;

public class ChangeCamera : MonoBehaviour
{
	public SmoothFollow smoothFollow;

	public Transform SquareOusideTarget;

	public string SquareOusideTargetCamera0 = "Camera_SquareOutsidePoint0";

	public float DelayTime1 = 1f;

	public string SquareOusideTargetCamera1 = "Camera_SquareOutsidePoint1";

	public float DelayTime2 = 1f;

	public string SquareOusideTargetCamera2 = "Camera_SquareOutsidePoint2";

	private void Start()
	{
		// Start replaces any smoothFollow assigned in the Inspector with the SmoothFollow on this
		// same object.
		smoothFollow = GetComponent<SmoothFollow>();
	}

	[ContextMenu("SmoothChangeToSquareOusideTargetCamera")]
	public void SmoothChangeToSquareOusideTargetCamera()
	{
		smoothFollow.target = SquareOusideTarget;
		smoothFollow.ChangeCameraByNameWithFade(SquareOusideTargetCamera0, 0.5f);
		Invoke("DelayChangetoStartCamera1", DelayTime1);
	}

	public void DelayChangetoStartCamera1()
	{
		// The target is set again at each step, so a target changed elsewhere during the delays is
		// overridden.
		smoothFollow.target = SquareOusideTarget;
		smoothFollow.ChangeCameraByName(SquareOusideTargetCamera1);
		Invoke("DelayChangetoStartCamera2", DelayTime2);
	}

	public void DelayChangetoStartCamera2()
	{
		smoothFollow.target = SquareOusideTarget;
		smoothFollow.ChangeCameraByName(SquareOusideTargetCamera2);
	}
}
