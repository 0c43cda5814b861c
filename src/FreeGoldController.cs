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
	/// Button handler: asks UnityAdsHelper for the video whose reward is the free gold.
	/// </summary>
	public void watchVideo()
	{
		UnityAdsHelper.ins.typeRequest = "freeGold";
		UnityAdsHelper.ins.ShowRewardedAd();
	}
}
