/*
 * Orbits the camera from touch-axis input. Update adds the "TX" and "TY" axes to a target angle,
 * then eases the applied angle toward it each frame. A "ResetCamera" notification sends the target
 * back to the angle it had at Start.
 */
using UnityEngine;

public class CameraTouchCtrl : MonoBehaviour
{
	private Vector3 nowAngle;
	private Vector3 oldAngle;

	private float scale;

	public float speed = 0.5f;

	public Vector3 angle = Vector3.zero;

	private void Start()
	{
		oldAngle = angle;
		NotificationCenter.DefaultCenter.AddObserver(this, "ResetCamera");
		// Scales speed by screen width relative to 1280, so a 640-pixel-wide screen doubles it,
		// from 0.5 to 1.
		speed = 1280f / Screen.width * speed;
	}

	private void ResetCamera(NotificationCenter.Notification note)
	{
		// Removes whole turns from the applied yaw, for example 800 becomes 800 - 2*360 = 80, so
		// the ease back to the start angle does not spin through extra turns.
		nowAngle.y -= (int)(nowAngle.y / 360f) * 360;
		angle = oldAngle;
	}

	private void Update()
	{
		angle.y += ETCInput.GetAxis("TX") * speed * Time.deltaTime;
		angle.x -= ETCInput.GetAxis("TY") * speed * Time.deltaTime;
		// Pitch is held between 2 and 89 degrees.
		if (angle.x > 89f)
		{
			angle.x = 89f;
		}
		if (angle.x < 2f)
		{
			angle.x = 2f;
		}
		nowAngle = Vector3.Lerp(nowAngle, angle, 5f * Time.deltaTime);
		transform.eulerAngles = nowAngle;
	}
}
