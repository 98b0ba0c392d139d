using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  internal interface IGoogleMobileAdsBannerClient {
    // Creates a banner ad view.
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    // Loads an ad.
    void LoadAd(AdRequest request);

    // Shows the banner ad view.
    void ShowBannerView();

    // Hides the banner ad view.
    void HideBannerView();

    // Destroys the banner ad view.
    void DestroyBannerView();
  }

  internal interface IGoogleMobileAdsInterstitialClient {
    // Creates an interstitial ad.
    void CreateInterstitialAd(string adUnitId);

    // Loads an ad.
    void LoadAd(AdRequest request);

    // Determines whether an ad has been loaded.  
    bool IsLoaded();

    // Shows the interstitial ad view.
    void ShowInterstitial();

    // Destroys the interstitial ad view.
    void DestroyInterstitial();
  }
}
