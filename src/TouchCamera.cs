using UnityEngine;

public class TouchCamera : MonoBehaviour
{
	private Vector2 oldTouchVector;

	private float oldTouchDistance;

	/// <summary>
	/// Null slots hold the gesture state: both null means no touch, only [0] means a one-finger
	/// pan, and both set means a two-finger gesture.
	/// </summary>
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
			// The first one-finger frame only records the position, so the camera does not jump
			// after zero or two fingers.
			if (!oldTouchPositions[0].HasValue || oldTouchPositions[1].HasValue)
			{
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = null;
				return;
			}
			Vector2 position = Input.GetTouch(0).position;
			Transform transform = base.transform;
			Vector3 position2 = transform.position;
			Transform transform2 = base.transform;
			// Turns the pixel drag into world units, since the orthographic view is 2 *
			// orthographicSize high. Size 5, 1000 px high and a 100 px drag give 1 unit.
			Vector2? vector = oldTouchPositions[0] - position;
			Vector2? vector2 = vector * GetComponent<Camera>().orthographicSize;
			Vector2? vector3 = vector2 / GetComponent<Camera>().pixelHeight;
			Vector2? vector4 = vector3 * 2f;
			transform.position = position2 + transform2.TransformDirection(vector4.Value);
			oldTouchPositions[0] = position;
		}
		else
		{
			// The first two-finger frame only stores the baseline vector and distance.
			if (!oldTouchPositions[1].HasValue)
			{
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = Input.GetTouch(1).position;
				Vector2? vector5 = oldTouchPositions[0] - oldTouchPositions[1];
				oldTouchVector = vector5.Value;
				oldTouchDistance = oldTouchVector.magnitude;
				return;
			}
			Vector2 vector6 = new Vector2(GetComponent<Camera>().pixelWidth, GetComponent<Camera>().pixelHeight);
			Vector2[] array = new Vector2[2]
			{
				Input.GetTouch(0).position,
				Input.GetTouch(1).position
			};
			Vector2 vector7 = array[0] - array[1];
			float magnitude = vector7.magnitude;
			Transform transform3 = base.transform;
			Vector3 position3 = transform3.position;
			Transform transform4 = base.transform;
			Vector2? obj = oldTouchPositions[0];
			Vector2? obj2 = oldTouchPositions[1];
			// The sum minus the screen size is twice the offset of the midpoint from the centre.
			// The camera moves by the old offset, rotates and zooms, then moves back by the new
			// offset, so the point between the fingers stays put.
			Vector2? vector8 = obj + obj2;
			Vector2? vector9 = vector8 - vector6;
			Vector2? vector10 = vector9 * GetComponent<Camera>().orthographicSize;
			Vector2? vector11 = vector10 / vector6.y;
			transform3.position = position3 + transform4.TransformDirection(vector11.Value);
			// The cross product over both lengths is the sine of the turn; the clamp keeps Asin
			// inside its domain.
			base.transform.localRotation *= Quaternion.Euler(new Vector3(0f, 0f, Mathf.Asin(Mathf.Clamp((oldTouchVector.y * vector7.x - oldTouchVector.x * vector7.y) / oldTouchDistance / magnitude, -1f, 1f)) / Mathf.Deg2Rad));
			// Spreading the fingers apart lowers the size, which zooms in.
			GetComponent<Camera>().orthographicSize *= oldTouchDistance / magnitude;
			base.transform.position -= base.transform.TransformDirection((array[0] + array[1] - vector6) * GetComponent<Camera>().orthographicSize / vector6.y);
			oldTouchPositions[0] = array[0];
			oldTouchPositions[1] = array[1];
			oldTouchVector = vector7;
			oldTouchDistance = magnitude;
		}
	}
}
