// Stand-in for Google Mobile Ads: ads load at once and every ad shown is watched to the end; the app is paused while one covers it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Male
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId)
			{
				return this;
			}

			public Builder AddKeyword(string keyword)
			{
				return this;
			}

			public Builder SetGender(Gender gender)
			{
				return this;
			}

			public Builder SetBirthday(DateTime birthday)
			{
				return this;
			}

			public Builder TagForChildDirectedTreatment(bool tag)
			{
				return this;
			}

			public Builder AddExtra(string key, string value)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
	}

	public class BannerView
	{
		public void Show()
		{
			Debug.Log("Admob: banner shown");
		}

		public void Hide()
		{
			Debug.Log("Admob: banner hidden");
		}
	}

	public class InterstitialAd
	{
		private string adUnitId;
		private bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		/// <summary>
		/// An interstitial is shown once; it has to be loaded again before the next show.
		/// </summary>
		public void Show()
		{
			loaded = false;
			Debug.Log("Admob: interstitial " + adUnitId + " shown and closed");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			Engine.ApplicationPause(true);
			OnAdClosed?.Invoke(this, EventArgs.Empty);
			Engine.ApplicationPause(false);
		}

		/// <summary>
		/// Releases the ad: it is no longer loaded and reports nothing more.
		/// </summary>
		public void Destroy()
		{
			loaded = false;
			OnAdLoaded = null;
			OnAdOpening = null;
			OnAdClosed = null;
		}
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

		private string adUnitId;
		private bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;

		private RewardBasedVideoAd()
		{
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			this.adUnitId = adUnitId;
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		/// <summary>
		/// The video is watched to the end: it rewards, then closes, and must be loaded again.
		/// </summary>
		public void Show()
		{
			loaded = false;
			Debug.Log("Admob: rewarded video " + adUnitId + " watched to the end");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			Engine.ApplicationPause(true);
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdRewarded?.Invoke(this, new Reward());
			OnAdClosed?.Invoke(this, EventArgs.Empty);
			Engine.ApplicationPause(false);
		}
	}
}
