// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), with no ad server: loading a non-empty
// id makes an ad ready; showing a ready ad prints a line to standard output, and an interstitial or a
// video is then used up until it is loaded again.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public enum AdSize { Banner }
    public enum AdPosition { Bottom }

    /// <summary>What the three kinds of ad share: an id, a load that makes it ready, show and destroy.</summary>
    public abstract class Ad
    {
        readonly string kind;
        protected string id;
        bool ready;

        protected Ad(string kind, string id) { this.kind = kind; this.id = id; }

        public void LoadAd(AdRequest request) { ready = !string.IsNullOrEmpty(id); }
        public bool IsLoaded() { return ready; }

        public void Show()
        {
            if (!ready) return;
            Console.WriteLine("ad: " + kind + " " + id + " shown");
            ready = kind == "banner";
        }

        public void Destroy()
        {
            ready = false;
            Console.WriteLine("ad: " + kind + " " + id + " destroyed");
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base("banner", adUnitId) { }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base("interstitial", adUnitId) { }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        RewardBasedVideoAd() : base("video", null) { }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            id = adUnitId;
            LoadAd(request);
        }
    }
}
