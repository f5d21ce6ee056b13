/*
 * Makes a set of flash effects pop up at random times. Start shrinks every effect to zero scale
 * and schedules ChooseShow after a random delay between min and max. ChooseShow flashes one random
 * effect and schedules itself again, so the cycle repeats for the object's lifetime.
 */
using DG.Tweening;
using UnityEngine;

public class CameraFlashEffect : MonoBehaviour
{
	public Transform[] effects;

	public float min = 1f;

	public float max = 5f;

	private void Start()
	{
		for (int i = 0; i < effects.Length; i++)
		{
			effects[i].localScale = Vector3.zero;
		}
		Invoke("ChooseShow", Random.Range(min, max));
	}

	private void ChooseShow()
	{
		// The integer Random.Range excludes its upper bound, so any index can be picked; effects
		// needs at least one entry.
		ShowEffect(effects[Random.Range(0, effects.Length)]);
		Invoke("ChooseShow", Random.Range(min, max));
	}

	[ContextMenu("Test")]
	private void Test()
	{
		ShowEffect(effects[Random.Range(0, effects.Length)]);
	}

	private void ShowEffect(Transform target)
	{
		// An effect that is still animating is skipped rather than restarted.
		if (!DOTween.IsTweening(target))
		{
			target.localScale = Vector3.zero;
			target.LookAt(Camera.main.transform);
			// Two Yoyo loops grow the effect to 9 in 0.4s and shrink it back, 0.8s in all, which
			// matches the spin length below.
			target.DOScale(Vector3.one * 9f, 0.4f).SetEase(Ease.InOutSine).SetLoops(2, LoopType.Yoyo);
			target.DORotate(new Vector3(0f, 0f, 360f), 0.8f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear);
		}
	}
}
