/*
 * Requests and shows banner, interstitial and rewarded video ads through the Google Mobile Ads
 * API, steered by PlayerPrefs strings. When "adss" equals "noads", Start loads nothing and hides
 * the video button, and the other methods (except showVidoAds) do nothing. The "ads" key picks the
 * unit ids: "able" uses the inspector fields, "unable" uses ids that Start copies from
 * PlayerPrefs, and other values use fixed ids for the banner and interstitial and skip the video.
 * Start issues all three loads, and Update then shows the video button only while the rewarded ad
 * is loaded. The show and destroy methods act on objects that Start created, so they must be
 * called after it.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class Admanger : MonoBehaviour
{
    [SerializeField]
    string android_Banner;
    [SerializeField]
    string android_fulladd;
    [SerializeField]
    string video_android;
    [SerializeField]
    string _ios_Banner;
    [SerializeField]
    string _ios_fulladd;
    [SerializeField]
    string Video_ios;
    public BannerView _bannerView;
    public InterstitialAd _Interstitialad;
    /// <summary>
    /// Unit ids read from the "banner", "full" and "videoads" keys in Start. They are used only
    /// when "ads" is "unable".
    /// </summary>
    string saved_banner, saved_interstitial, saved_videoads;
    public RewardBasedVideoAd reward;
    
     [SerializeField]
    GameObject VideoButton;


    public void VideoAddloading()
     {
  
           // When "ads" is neither "able" nor "unable", no request is made and reward stays null.
           if (PlayerPrefs.GetString("ads") == "able")
            {
                reward = RewardBasedVideoAd.Instance;
               
                reward.LoadAd(new AdRequest.Builder().Build(), video_android);
            }
            else if (PlayerPrefs.GetString("ads") == "unable")
            {
                reward = RewardBasedVideoAd.Instance;
              
                     
                reward.LoadAd(new AdRequest.Builder().Build(), saved_videoads);
            }
           
        }

    // Start is called before the first frame update
    void Start()
    {

        // In this branch the ad objects are never created and stay null.
        if (PlayerPrefs.GetString("adss") == "noads")
        {
            VideoButton.SetActive(false);
        }
        else
        {
            // These reads must come before the three load calls below, because their "unable"
            // branches use these ids.
            saved_banner = PlayerPrefs.GetString("banner");
            saved_interstitial = PlayerPrefs.GetString("full");
            saved_videoads = PlayerPrefs.GetString("videoads");
            BannerAds();
            fullloadads();
            VideoAddloading();
        }
       
      
    }

    // Update is called once per frame
    void Update()
    {
        // Set every frame, so the screen is kept awake for as long as this component runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (PlayerPrefs.GetString("adss") == "noads")
        {
          
          

        }
        else
        {
            // The null check covers the case where VideoAddloading made no request. The button
            // then stays hidden.
            if (reward != null && reward.IsLoaded())
            {
                VideoButton.SetActive(true);
            }
            else
            {
                VideoButton.SetActive(false);

            }
        }
       
    }
    void Awake() { }
    public void fullloadads()
    {
        if (PlayerPrefs.GetString("adss") == "noads")
        {
        }
        else
        {
            if (PlayerPrefs.GetString("ads") == "able")
            {
                this._Interstitialad = new InterstitialAd(android_fulladd);
            }
            else if (PlayerPrefs.GetString("ads") == "unable")
            {
                this._Interstitialad = new InterstitialAd(saved_interstitial);
            }
            else
            {
                this._Interstitialad = new InterstitialAd("ca-app-pub-3940256099942544/1033173712");
            }


            // Builds the same request as BannerAds. The listed devices are registered with
            // AddTestDevice.
            AdRequest request = new AdRequest.Builder()
            .AddTestDevice("b8d6ec623e3951ef7767df3c9f3b0b5a")
            .AddTestDevice("5DCC397D7D79377F8BED7D312A10D7F0")
            .AddTestDevice("20a0b412f58100fb2b8d048083a7439d")
            .AddTestDevice("29e78e1ac3f1ba5119a156e3268ee786")
            .Build();

            this._Interstitialad.LoadAd(request);
        }
    }

    public void BannerAds()
    {
        if (PlayerPrefs.GetString("adss") == "noads")
        {
           
         
        }
        else
        {
            if (PlayerPrefs.GetString("ads") == "able")
            {
                this._bannerView = new BannerView(android_Banner, AdSize.Banner, AdPosition.Bottom);
            }
            else if (PlayerPrefs.GetString("ads") == "unable")
            {
                this._bannerView = new BannerView(saved_banner, AdSize.Banner, AdPosition.Bottom);
            }
            else
            {
                this._bannerView = new BannerView("ca-app-pub-3940256099942544/6300978111", AdSize.Banner, AdPosition.Bottom);
            }


            AdRequest request = new AdRequest.Builder()
               .AddTestDevice("b8d6ec623e3951ef7767df3c9f3b0b5a")
            .AddTestDevice("5DCC397D7D79377F8BED7D312A10D7F0")
            .AddTestDevice("20a0b412f58100fb2b8d048083a7439d")
            .AddTestDevice("29e78e1ac3f1ba5119a156e3268ee786")
            .Build();

            this._bannerView.LoadAd(request);
            // Show is called right after LoadAd, without waiting for loading to finish.
            this._bannerView.Show();
        }
    }
        public void showfullads()
        {if (PlayerPrefs.GetString("adss") == "noads")
        {
           
           
        }
        else
        {
            // Shows the interstitial created by fullloadads.
            _Interstitialad.Show();
        }
    }
        public void Bannerdestroy()
        {
        if (PlayerPrefs.GetString("adss") == "noads")
        {
           
           

        }
        else
        {
            this._bannerView.Destroy();
        }
    }
        /// <summary>
        /// Destroys the interstitial from fullloadads. Another call to fullloadads is needed before
        /// showfullads can use a new one.
        /// </summary>
        public void fulladsdestory()
        {
        if (PlayerPrefs.GetString("adss") == "noads")
        {
          
        }
        else
        {
            _Interstitialad.Destroy();
        }
    }

    /// <summary>
    /// Unlike the other methods, this has no "adss" check. The video button that calls it is active
    /// only once reward has loaded.
    /// </summary>
    public void showVidoAds()
    {
        reward.Show();
      

    }
}
