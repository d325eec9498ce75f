using UnityEngine;
using GoogleMobileAds.Api;






public class AdMob
{
	
	static BannerView bannerView;

	static InterstitialAd interstitial;
	


	public AdMob() {
		
	}
	
	public static void initAdMob()
	{
		
		bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
		// Kept hidden until showBanner is called.
		bannerView.Hide();
		
		
		interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		// Create an empty ad request.
		AdRequest request2 = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request2);
	}
	
	
	public static void showInterstitial()
	{
		
		// Does nothing before initAdMob runs or while the ad is still loading; the call is not
		// retried later.
		if(interstitial != null && interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}
	
	public static void showBanner()
	{
		if(bannerView != null)
		{
		bannerView.Show();
		}
	}

}
