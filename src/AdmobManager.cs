/*
 * Loads and shows Google Mobile Ads interstitial and rewarded video ads from one scene object,
 * which publishes itself through the static Admob field when Start runs. Start requests both ad
 * kinds at once, and the event handlers drive the rest. A loaded interstitial is shown only if a
 * show was asked for before it was ready, and closing either ad loads the next one. The public
 * flags CheckShowAd and checkReward carry that state between the show calls and the handlers, and
 * other classes can read them. Banner methods show or hide bannerView only when it is set.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class AdmobManager : MonoBehaviour
{

    private BannerView bannerView;
    public InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Assigned in Start, so it is null for any caller that runs before this component's Start.
    /// </summary>
    public static AdmobManager Admob;
    [HideInInspector]
    public bool CheckShowAd = false;
    [HideInInspector]
    public bool checkReward = false;

    void Start()
    {
        Admob = this;
        RequestInterstitial();
        RequestRewardBasedVideo();
    }

    void Update()
    {

    }

    private void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";
        // Handlers are attached to the shared RewardBasedVideoAd.Instance before LoadAd so the
        // load result reaches them; in this class only Start calls this method.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

        var request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
    }
    public void RequestInterstitial()
    {
        string adUnitIdinterstitial = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        // Any earlier interstitial, loaded or not, is destroyed before a new one replaces it, so
        // calling this while an ad is still loading drops that load.
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(adUnitIdinterstitial);
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;

        // Interstitials use the targeted request from createAdRequest, while rewarded videos are
        // loaded with a plain builder request.
        interstitial.LoadAd(this.createAdRequest());
    }

    public void RequestBanner()
    {
        string adUnitIdBanner = "YOUR_BANNER_AD_UNIT_ID";
    }

    private AdRequest createAdRequest() {
        // Builds the interstitial request with a test device entry, a keyword, gender and birthday
        // targeting, child-directed tagging set to false, and one extra key/value pair.
        return new AdRequest.Builder()
                .AddTestDevice("SIMULATOR")
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }

    private AdRequest createAdBanner()
    {
        return new AdRequest.Builder()
                .Build();
    }

    public void ShowInterstitial()
    {
        // Shows the ad at once when the current interstitial has finished loading. Otherwise it
        // starts a fresh load and sets CheckShowAd, and HandleInterstitialLoaded calls back here
        // to show the new ad. For example, a tap before the first load finishes shows the ad a
        // moment later instead of being lost.
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            RequestInterstitial();
            CheckShowAd = true;
        }
    }

    public void ShowBanner()
    {
        // The banner is shown only when bannerView already exists; otherwise RequestBanner is
        // called and an error is logged.
        if (bannerView != null)
        {
            bannerView.Show();
        }
        else
        {
            RequestBanner();
            Debug.LogError("Banner is not ready yet.");
        }
    }

    public void HideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }
    public void showRewardVideo()
    {
        // When no video has loaded, the call does nothing and requests no new load; loading
        // happens only in Start and HandleRewardBasedVideoClosed.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }

    #region AdMob Banner callback handlers
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        RequestBanner();
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }
    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {

        // CheckShowAd stays true here, so ShowInterstitial now finds the ad loaded and shows it;
        // the flag is cleared only in HandleInterstitialClosed.
        if (CheckShowAd == true)
        {
            ShowInterstitial();
        }
        Debug.LogError("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);


    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
        // Clearing the flag before reloading keeps the next load from showing itself automatically
        // when HandleInterstitialLoaded runs.
        CheckShowAd = false;
        RequestInterstitial();

    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
    #endregion

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("has been received.");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, EventArgs args)
    {
        print("has failed to load.");
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("is opened.");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("has started playing.");
    }

    public void HandleRewardBasedVideoRewarded(object sender, EventArgs args)
    {
        print("has rewarded the user.");
        checkReward = true;
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("is closed.");
        // A rewarded video can be shown only once, so the next one is loaded here.
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), "YOUR_REWARDED_VIDEO_AD_UNIT_ID");
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("is leaving the application.");
    }
    #endregion
}
