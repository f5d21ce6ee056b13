/*
 * Shows a level timer bar with three star markers. Start reads the level's total time and places
 * each star along the bar at its threshold time. Each frame, while _enable is set, FreshTime fills
 * the bar by the remaining share of time. It plays each star's tween once, when the time first
 * drops below that star's threshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowUIStarsContr : MonoBehaviour
{
	public bool _enable = true;

	/// <summary>
	/// Indexes 0, 1 and 2 pair with thresholds g1st, g2st and g3st, and each entry turns false once
	/// its tween has played.
	/// </summary>
	public bool[] showStarFlag = new bool[3] { true, true, true };

	public CarParkGameRule carParkGameRule;

	public RectTransform startPoint;

	public RectTransform endPoint;

	public float totalTime;

	public Image[] Stars;

	public Image timeFillImage;

	public void Start()
	{
		// Must run before FreshStar and FreshTime, since both divide by totalTime.
		totalTime = Main.Sington().GetNowLevelData(carParkGameRule.level).Time;
		FreshStar();
	}

	private void Update()
	{
		if (_enable)
		{
			FreshTime();
		}
	}

	[ContextMenu(" FreshStar()")]
	public void FreshStar()
	{
		// The x position is the threshold's share of the total times the bar length. For a 60s
		// level, g3st 45 and a bar from 300 to -300, star 3 sits at 45/60 * 600 = 450.
		float star3X = Main.Sington().GetNowLevelData(carParkGameRule.level).g3st / totalTime * (startPoint.anchoredPosition.x - endPoint.anchoredPosition.x);
		float star2X = Main.Sington().GetNowLevelData(carParkGameRule.level).g2st / totalTime * (startPoint.anchoredPosition.x - endPoint.anchoredPosition.x);
		float star1X = Main.Sington().GetNowLevelData(carParkGameRule.level).g1st / totalTime * (startPoint.anchoredPosition.x - endPoint.anchoredPosition.x);
		Stars[0].rectTransform.anchoredPosition = new Vector3(star1X, Stars[0].rectTransform.anchoredPosition.y);
		Stars[1].rectTransform.anchoredPosition = new Vector3(star2X, Stars[1].rectTransform.anchoredPosition.y);
		Stars[2].rectTransform.anchoredPosition = new Vector3(star3X, Stars[2].rectTransform.anchoredPosition.y);
	}

	public void FreshTime()
	{
		// For example, 30 of 60 seconds left fills the bar to 0.5.
		timeFillImage.fillAmount = carParkGameRule.time / totalTime;
		// The checks are independent, so a frame that passes several thresholds at once plays each
		// of their tweens.
		if (carParkGameRule.time < Main.Sington().GetNowLevelData(carParkGameRule.level).g3st && showStarFlag[2])
		{
			UITween.ShowTween("ShowStar3");
			showStarFlag[2] = false;
		}
		if (carParkGameRule.time < Main.Sington().GetNowLevelData(carParkGameRule.level).g2st && showStarFlag[1])
		{
			UITween.ShowTween("ShowStar2");
			showStarFlag[1] = false;
		}
		if (carParkGameRule.time < Main.Sington().GetNowLevelData(carParkGameRule.level).g1st && showStarFlag[0])
		{
			UITween.ShowTween("ShowStar1");
			showStarFlag[0] = false;
		}
	}
}
