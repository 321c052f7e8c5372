// A plain stand-in for the Google Mobile Ads plugin, not an ad service: only what the game's script
// calls. With no network here, a load succeeds at once and raises OnAdLoaded, unless a test has set
// AdView.failure; what an ad would show is written to the log.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum Gender { Male }

	public enum AdPosition { Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice (string deviceId) { return this; }
			public Builder AddKeyword (string keyword) { return this; }
			public Builder SetGender (Gender gender) { return this; }
			public Builder SetBirthday (DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment (bool tagForChildDirectedTreatment) { return this; }
			public Builder AddExtra (string key, string value) { return this; }

			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	// What a banner and an interstitial share: their unit, their events and their load.
	public class AdView
	{
		protected readonly string adUnitId;
		protected bool loaded;
		// Set by a test alone: every load then fails with this message.
		public static string failure;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		protected AdView (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			if (failure != null) {
				if (OnAdFailedToLoad != null)
					OnAdFailedToLoad (this, new AdFailedToLoadEventArgs { Message = failure });
				return;
			}
			Debug.Log (GetType ().Name + " loaded: " + adUnitId);
			loaded = true;
			if (OnAdLoaded != null)
				OnAdLoaded (this, EventArgs.Empty);
		}

		protected void Opening ()
		{
			if (OnAdOpening != null)
				OnAdOpening (this, EventArgs.Empty);
		}
	}

	public class BannerView : AdView
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) : base (adUnitId)
		{
		}

		public void Show () { Debug.Log ("Banner shown"); }
		public void Hide () { Debug.Log ("Banner hidden"); }
		public void Destroy () { Debug.Log ("Banner destroyed"); }
	}

	public class InterstitialAd : AdView
	{
		public InterstitialAd (string adUnitId) : base (adUnitId)
		{
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			Debug.Log ("Interstitial shown");
			Opening ();
		}

		public void Destroy () { Debug.Log ("Interstitial destroyed"); }
	}

	// Nothing in the game creates one; only its calls are compiled.
	public class RewardBasedVideoAd
	{
		bool loaded;

		public void LoadAd (AdRequest request, string adUnitId) { loaded = true; }
		public bool IsLoaded () { return loaded; }
		public void Show () { Debug.Log ("Reward based video shown"); }
	}
}
