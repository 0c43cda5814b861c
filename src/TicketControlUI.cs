using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Use of a win ticket. MapController spends the ticket on the selected level, which has at least
/// 2 stars, then calls showUISlider: the level counts as won again without being played, so its
/// part drops are granted as WinPopup grants them (one drop per star, amount doubled), and a
/// progress bar fills.
/// </summary>
public class TicketControlUI : MonoBehaviour
{
	public Slider slider;

	// Chosen value: seconds the bar takes to fill.
	public float fillTime = 1f;

	public void showUISlider()
	{
		rewardLevel();
		slider.gameObject.SetActive(true);
		slider.value = 0;
		StopCoroutine("fill");
		StartCoroutine("fill");
	}

	void rewardLevel()
	{
		Map map = new Map(PlayerPrefs.GetInt("SELECTMAP"));
		map.init();
		LevelOfMap level = map.levels[PlayerPrefs.GetInt("SELECTLEVEL")];
		DropItem[] drops = level.getItemDrop();
		int star = level.getStar();
		AccessoriesWrapper aw = new AccessoriesWrapper();
		for (int i = 0; i < star; i++)
		{
			aw.addPart(drops[i].code, drops[i].amountDrop * 2, drops[i].type);
		}
	}

	IEnumerator fill()
	{
		while (slider.value < 1f)
		{
			yield return null;
			slider.value = Mathf.Min(1f, slider.value + Time.deltaTime / fillTime);
		}
	}
}
