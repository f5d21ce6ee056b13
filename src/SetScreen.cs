/*
 * Sets a windowed resolution whose width is the screen height times about 1.667, so a height of
 * 900 gives a width of 1500.
 */
using UnityEngine;

public class SetScreen : MonoBehaviour
{
	private void Awake()
	{
		float width = Screen.height * 1.66666675f;
		Screen.SetResolution((int)width, Screen.height, false);
		Debug.Log("SetScreen");
	}

	private void Start()
	{
	}
}
