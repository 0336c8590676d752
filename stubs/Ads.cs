// Stand-ins for the ad services (Google Mobile Ads, Unity Ads, Chartboost): no ads are fetched
// or shown; each call prints one line saying what it did.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        internal bool childDirected;

        public class Builder
        {
            bool childDirected;
            public Builder TagForChildDirectedTreatment(bool tag) { childDirected = tag; return this; }
            public AdRequest Build() { return new AdRequest { childDirected = childDirected }; }
        }

        public override string ToString() { return childDirected ? "child-directed request" : "request"; }
    }

    public class BannerView
    {
        readonly string adUnitId;
        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Console.WriteLine("AdMob banner " + adUnitId + " made at " + position);
        }
        public void LoadAd(AdRequest request) { Console.WriteLine("AdMob banner " + adUnitId + " loaded: " + request); }
        public void Show() { Console.WriteLine("AdMob banner " + adUnitId + " shown"); }
        public void Hide() { Console.WriteLine("AdMob banner " + adUnitId + " hidden"); }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { Console.WriteLine("AdMob interstitial " + adUnitId + " loaded: " + request); }
        public void Show() { Console.WriteLine("AdMob interstitial " + adUnitId + " shown"); }
    }
}

namespace UnityEngine.Advertisements
{
    // An ad is ready once Unity Ads is initialised with a game id.
    public static class Advertisement
    {
        static string gameId;
        /// <summary>
        /// This is fixed to true here whatever the platform, while real Unity Ads reports whether
        /// the platform supports ads.
        /// </summary>
        public static bool isSupported { get { return true; } }
        public static void Initialize(string appId) { gameId = appId; Console.WriteLine("Unity Ads initialised with game id '" + appId + "'"); }
        /// <summary>
        /// Ready as soon as Initialize got a non-empty id, while real Unity Ads is ready only once
        /// an ad has been fetched.
        /// </summary>
        public static bool IsReady() { return !string.IsNullOrEmpty(gameId); }
        public static void Show() { Console.WriteLine("Unity ad shown"); }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public static readonly CBLocation Default = new CBLocation("Default");
        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) { Console.WriteLine("Chartboost interstitial cached at " + location); }
        public static void showInterstitial(CBLocation location) { Console.WriteLine("Chartboost interstitial shown at " + location); }
    }
}
