/*
 * Wraps Unity Ads rewarded video for the "rewardedVideo" placement. Awake sets the singleton and
 * initializes ads where supported, and ShowRewardedAd shows a video only when one is ready, with
 * HandleShowResult as its callback. Only a finished video pays out; skipped and failed ones are
 * just logged.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsHelper: MonoBehaviour  {
    public static UnityAdsHelper ins;
    public FreeGoldController freeGoldCtl;
    public string typeRequest;
    public MonthGiftController MC;

	// Use this for initialization

    void Awake () {
        ins = this;
        if(Advertisement.isSupported) {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
    }
    public bool adsIsReady() {
        return Advertisement.IsReady("rewardedVideo");
    }
    public void ShowRewardedAd() {
        if (Advertisement.IsReady("rewardedVideo")) {
            Debug.Log("Unity Video Ready");
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        } else {
            Debug.Log("Unity Not Ready.");
        }
    }

    private void HandleShowResult(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                Debug.Log("successfully");
                // Example with GOLDINCREA 50: the popup shows 100, and 50 more is added to the
                // GOLD pref directly.
                if(WinPopup.ins != null) {
                    WinPopup.ins.extraPopup.SetActive(true);
                    WinPopup.ins.gold.text = (WinPopup.ins.GOLDINCREA * 2).ToString();
                    int newGold = PlayerPrefs.GetInt("GOLD") + WinPopup.ins.GOLDINCREA;
                    PlayerPrefs.SetInt("GOLD", newGold);
			    }
			    // These checks are independent. typeRequest, set by the caller beforehand, picks
			    // between the free-gold and month-gift rewards, while the win popup pays out
			    // whenever it exists.
			    if(freeGoldCtl != null && typeRequest.Equals("freeGold")) {
				    freeGoldCtl.gift.SetActive(true);
                    TopController.ins.setGold(100);
				    freeGoldCtl.gameObject.SetActive(false);
				    freeGoldCtl.goldBonus.text = "100";
				    freeGoldCtl.notEnought.text = string.Empty;
				}
			    if(MonthGiftController.ins != null && typeRequest.Equals("monthGift")) {
				    MonthGiftController.ins.getMore ();
			    }
			    break;
		    case ShowResult.Skipped:
			    Debug.Log( "skip" );
			    break;
		    case ShowResult.Failed:
			    Debug.Log( "fail" );
			    break;
        }
    }
}
