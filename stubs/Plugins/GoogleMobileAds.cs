// Stand-in for GoogleMobileAds.Api (Google Mobile Ads Unity plug-in, the ad service): a plain stand-in, no network; it records what would be shown.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition {
		Top
	}

	public class BannerView {
		// The banner made last, so a test can see it.
		public static BannerView current;

		public readonly string adUnitId;
		public readonly AdSize size;
		public readonly AdPosition position;
		public bool loaded;
		public bool showing;

		public BannerView (string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.size = size;
			this.position = position;
			current = this;
		}

		// As with the real service, a banner shows once loaded unless it is hidden.
		public void LoadAd (AdRequest request)
		{
			loaded = true;
			showing = true;
		}

		public void Show ()
		{
			showing = true;
		}

		public void Hide ()
		{
			showing = false;
		}
	}

	public class InterstitialAd {
		// Shows of every interstitial so far (each one is used once and replaced).
		public static int shownCount;

		public readonly string adUnitId;
		public int shows;
		bool loaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		// The ad is "closed" at once: the count goes up and OnAdClosed fires.
		public void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			shows++;
			shownCount++;
			if (OnAdClosed != null)
				OnAdClosed (this, EventArgs.Empty);
		}
	}
}
