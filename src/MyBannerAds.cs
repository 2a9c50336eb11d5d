/*
 * Manages a Google Mobile Ads banner and a full-screen interstitial, and does nothing while the
 * stored NoCommercial value is nonzero. Both ad references are static, so one of each is shared
 * across scenes and components. Start creates the banner only if none exists; otherwise it shows
 * the banner in scenes flagged SceneWithBanner. It then requests a fresh interstitial.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class MyBannerAds : MonoBehaviour {
	public static GoogleMobileAds.Api.BannerView bannerView;
	public GoogleMobileAds.Api.InterstitialAd interstitial;
	private string deviceID;
	/// <summary>
	/// Read in Start. Until then it holds the default 0, so a method called earlier behaves as if
	/// ads are allowed.
	/// </summary>
	private int NoCommercial;
	public bool SceneWithBanner;

	public static GoogleMobileAds.Api.InterstitialAd FullScreenVideointerstitial;
	void Start() {
        NoCommercial = ObscuredPrefs.GetInt("NoCommercial");
        if (NoCommercial == 0)
        {
            if (bannerView == null) {
                RequestBanner();
                bannerView.Show();
            }
            else if (SceneWithBanner) {
                bannerView.Show();
            }
            RequestInterstitialFullScreenVideo();
        }
    }
	public void TestBanner() {
        if (NoCommercial == 0)
        {
            RequestBanner();
        }
    }
	/// <summary>
	/// Shows the stored interstitial. If none exists, it first creates one and requests its ad.
	/// </summary>
	public void ShowFullScreenVideo() {
        if (NoCommercial == 0)
        {
            if (FullScreenVideointerstitial != null)
            {
                FullScreenVideointerstitial.Show();
            }
            else
            {
                RequestInterstitialFullScreenVideo();
                FullScreenVideointerstitial.Show();
            }
        }
    }

	/// <summary>
	/// Destroys any previous interstitial before replacing the static reference, so only one is
	/// held at a time.
	/// </summary>
	public void RequestInterstitialFullScreenVideo() {
        if (NoCommercial == 0)
        {
            string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
            if (FullScreenVideointerstitial != null) FullScreenVideointerstitial.Destroy();
            FullScreenVideointerstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
            GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
            FullScreenVideointerstitial.LoadAd(request);
        }
    }
	
	public void ShowBanner() {
        if (NoCommercial == 0)
        {
            if (bannerView != null)
            {
                bannerView.Show();
            }
            else
            {
                RequestBanner();
                bannerView.Show();

            }
        }
    }
	
	/// <summary>
	/// Only hides the banner; it stays alive and ShowBanner can show it again without a new
	/// request.
	/// </summary>
	public void HideBanner() {
        if (NoCommercial == 0)
        {
            if (bannerView != null)
            {
                bannerView.Hide();
            }
        }

    }
	
	
	
	
	private void RequestBanner() {
        if (NoCommercial == 0)
        {
            string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

            // Each call destroys the old banner and replaces the static banner reference with a new
            // smart-size banner at the top of the screen.
            if (bannerView != null) bannerView.Destroy();
            bannerView = new GoogleMobileAds.Api.BannerView(adUnitId, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Top);
            // The request adds audience targeting values and a keyword extra, and tags the request
            // for child-directed treatment.
            GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
                .SetGender(GoogleMobileAds.Api.Gender.Male)
                .SetBirthday(new System.DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(true)
                .AddExtra("games", "sports, soccer, football, gaming, music")
                .Build();

            bannerView.LoadAd(request);
        }
    }
	
}
