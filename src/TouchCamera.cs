/*
 * Moves an orthographic camera with touch. One finger pans, and two fingers pan, rotate and zoom
 * together about the point under them. The oldTouchPositions slots record which gesture was
 * tracked last frame: only slot 0 set means one finger, both set means two. Any change of gesture
 * first records fresh positions and moves nothing on that frame.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour
{
	private Vector2 oldTouchVector;

	private float oldTouchDistance;

	private Vector2?[] oldTouchPositions = new Vector2?[2];

	private void Update()
	{
		if (Input.touchCount == 0)
		{
			oldTouchPositions[0] = null;
			oldTouchPositions[1] = null;
		}
		else if (Input.touchCount == 1)
		{
			// Starts a fresh one-finger drag when nothing was tracked or the last frame had two
			// fingers, to avoid a jump from the old positions.
			if (!oldTouchPositions[0].HasValue || oldTouchPositions[1].HasValue)
			{
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = null;
				return;
			}
			Vector2 position = Input.GetTouch(0).position;
			// Converts pixels to world units: the visible height is twice orthographicSize. With
			// size 5 and 1000 pixels, a 100-pixel drag moves the camera 1 unit against the finger.
			transform.position += transform.TransformDirection((oldTouchPositions[0].Value - position) * GetComponent<Camera>().orthographicSize / GetComponent<Camera>().pixelHeight * 2f);
			oldTouchPositions[0] = position;
		}
		else
		{
			if (!oldTouchPositions[1].HasValue)
			{
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = Input.GetTouch(1).position;
				oldTouchVector = oldTouchPositions[0].Value - oldTouchPositions[1].Value;
				oldTouchDistance = oldTouchVector.magnitude;
				return;
			}
			Vector2 screenSize = new Vector2(GetComponent<Camera>().pixelWidth, GetComponent<Camera>().pixelHeight);
			Vector2[] touchPositions = new Vector2[2]
			{
				Input.GetTouch(0).position,
				Input.GetTouch(1).position
			};
			Vector2 touchVector = touchPositions[0] - touchPositions[1];
			float touchDistance = touchVector.magnitude;
			// (p0 + p1 - screenSize) is twice the midpoint's offset from screen centre. Scaled by
			// size/height it gives that offset in world units, so this step moves the camera onto
			// the old midpoint.
			transform.position += transform.TransformDirection((oldTouchPositions[0].Value + oldTouchPositions[1].Value - screenSize) * GetComponent<Camera>().orthographicSize / screenSize.y);
			// The 2D cross product divided by both lengths is the sine of the turn between the old
			// and new finger vectors. Asin gives radians, which are then converted to degrees, and
			// the clamp keeps rounding inside asin's domain.
			transform.localRotation *= Quaternion.Euler(new Vector3(0f, 0f, Mathf.Asin(Mathf.Clamp((oldTouchVector.y * touchVector.x - oldTouchVector.x * touchVector.y) / oldTouchDistance / touchDistance, -1f, 1f)) / Mathf.Deg2Rad));
			// The size scales by old over new spread, so fingers moving from 100 to 200 pixels
			// apart halve it and zoom in.
			GetComponent<Camera>().orthographicSize *= oldTouchDistance / touchDistance;
			// Moves back by the new midpoint's offset using the rotated axes and the new size.
			// This keeps the world point under the fingers in place. Any third or further touch is
			// ignored.
			transform.position -= transform.TransformDirection((touchPositions[0] + touchPositions[1] - screenSize) * GetComponent<Camera>().orthographicSize / screenSize.y);
			oldTouchPositions[0] = touchPositions[0];
			oldTouchPositions[1] = touchPositions[1];
			oldTouchVector = touchVector;
			oldTouchDistance = touchDistance;
		}
	}
}
