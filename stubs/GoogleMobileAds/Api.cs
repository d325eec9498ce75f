// Plain stand-in for the mobile ad service's SDK (GoogleMobileAds.Api): no ads are fetched or shown;
// LoadAd marks an ad loaded, and showing, hiding or destroying one prints an [ad] line.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		private readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

		/// <summary>A loaded banner shows at once unless it is hidden, as the SDK does.</summary>
		public void LoadAd(AdRequest request) { UnityPlayer.print("[ad] banner " + adUnitId + " loaded and shown"); }
		public void Show() { UnityPlayer.print("[ad] banner " + adUnitId + " shown"); }
		public void Hide() { UnityPlayer.print("[ad] banner " + adUnitId + " hidden"); }
		public void Destroy() { UnityPlayer.print("[ad] banner " + adUnitId + " destroyed"); }
	}

	public class InterstitialAd
	{
		private readonly string adUnitId;
		private bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			UnityPlayer.print("[ad] interstitial " + adUnitId + " loaded");
		}

		public bool IsLoaded() { return loaded; }
		public void Show() { UnityPlayer.print("[ad] interstitial " + adUnitId + " shown"); }
	}
}
