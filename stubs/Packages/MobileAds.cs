// Stand-in for the ad service (GoogleMobileAds.Api): no ads are fetched or shown; every load, show
// and hide is recorded in Ads.Log for the host to read.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class Ads
    {
        public static readonly List<string> Log = new List<string>();
    }

    public enum AdPosition { Top, Bottom }
    public enum Gender { Unknown, Male, Female }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        /// <summary>
        /// Every setter ignores its argument, and Build gives an empty request, unlike the ad SDK,
        /// whose request carries these settings.
        /// </summary>
        public class Builder
        {
            public Builder SetGender(Gender g) { return this; }
            public Builder SetBirthday(DateTime d) { return this; }
            public Builder TagForChildDirectedTreatment(bool b) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        readonly string unit;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { unit = adUnitId; }
        public void LoadAd(AdRequest request) { Ads.Log.Add("banner load " + unit); }
        public void Show() { Ads.Log.Add("banner show"); }
        public void Hide() { Ads.Log.Add("banner hide"); }
        public void Destroy() { }
    }

    public class InterstitialAd
    {
        readonly string unit;
        public InterstitialAd(string adUnitId) { unit = adUnitId; }
        public void LoadAd(AdRequest request) { Ads.Log.Add("interstitial load " + unit); }
        public void Show() { Ads.Log.Add("interstitial show"); }
        public void Destroy() { }
    }
}
