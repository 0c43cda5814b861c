using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The win-ticket slider. MapController spends a ticket and then calls showUISlider, which shows
/// the slider.
/// </summary>
public class TicketControlUI : MonoBehaviour
{
	[SerializeField]
	private Slider slider;

	public void showUISlider()
	{
		slider.gameObject.SetActive(true);
	}
}
