// Stand-ins for the three ad SDKs (Google Mobile Ads, Unity Ads, Chartboost), which can't be had
// here. No ad network is reached: each writes out what it would load or show.
using UnityEngine;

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

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                childDirected = tagForChildDirectedTreatment;
                return this;
            }

            public AdRequest Build() => new AdRequest { childDirected = childDirected };
        }
    }

    public class BannerView
    {
        readonly AdPosition position;
        AdRequest request;

        /// <summary>
        /// Ignores the ad unit id and size, unlike Google Mobile Ads, which requests that unit at
        /// that size.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        public void LoadAd(AdRequest request) => this.request = request;

        public void Show() => Engine.Log("ad: banner at the " + position + (request.childDirected ? ", child-directed" : ""));

        public void Hide() => Engine.Log("ad: banner hidden");
    }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => Engine.Log("ad: interstitial loaded" + (request.childDirected ? ", child-directed" : ""));

        public void Show() => Engine.Log("ad: interstitial");
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;

        /// <summary>
        /// Fixed true here; Unity Ads reports whether the platform is supported.
        /// </summary>
        public static bool isSupported => true;

        /// <summary>Videos are ready only once a game id was given.</summary>
        public static void Initialize(string gameId)
        {
            ready = !string.IsNullOrEmpty(gameId);
            Engine.Log("ad: video ads initialised" + (ready ? "" : ", no game id"));
        }

        /// <summary>
        /// Ignores the placement, unlike Unity Ads, which checks each placement.
        /// </summary>
        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId) => Engine.Log("ad: video, placement " + placementId);
    }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) => Engine.Log("ad: Chartboost interstitial cached");

        public static void showInterstitial(CBLocation location) => Engine.Log("ad: Chartboost interstitial");
    }
}
