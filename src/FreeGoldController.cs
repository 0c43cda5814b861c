using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Free gold by video. watchVideo asks UnityAdsHelper for a rewarded video; when it is watched to
/// the end, UnityAdsHelper adds 100 gold, hides this dialog, shows gift with goldBonus and clears
/// notEnought.
/// </summary>
public class FreeGoldController : MonoBehaviour
{
	public GameObject gift;
	public Text goldBonus;
	public Text notEnought;

	/// <summary>
	/// Button handler. With no video ready, nothing is shown and notEnought says so.
	/// </summary>
	public void watchVideo()
	{
		if (UnityAdsHelper.ins.adsIsReady())
		{
			UnityAdsHelper.ins.freeGoldCtl = this;
			UnityAdsHelper.ins.typeRequest = "freeGold";
			UnityAdsHelper.ins.ShowRewardedAd();
		}
		else if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
		{
			notEnought.text = "Chưa có video, hãy thử lại sau";
		}
		else
		{
			notEnought.text = "No video yet, try again later";
		}
	}
}
