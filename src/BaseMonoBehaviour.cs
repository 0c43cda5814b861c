using UnityEngine;

public class BaseMonoBehaviour : MonoBehaviour {

	[SerializeField]
	protected AdmobManager admobManager;

	[SerializeField]
	protected FenrolorAds awAdsManager;

	protected void showAds(){
		if (awAdsManager != null && FenrolorAds.initSuccess) {
			// roll is 0..9. With bannerPercent 30, integer division gives 3, so 0..3 pass: four
			// chances in ten.
			int roll = Random.Range (0, 10);
			if (roll <= FenrolorAds.bannerPercent / 10) {
				if (awAdsManager.isBannerSuccess) {
					awAdsManager.showBanner ();
				} else {
					admobManager.ShowInterstitial ();
				}
			} else {
				admobManager.ShowInterstitial ();
			}
		} else {
			admobManager.ShowInterstitial ();
		}

	}

}
