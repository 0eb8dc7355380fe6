// Stand-in for the ad service (Google Mobile Ads and the game's AdsController that calls it):
// no ad is ever shown; asking for an interstitial only writes to the log.
using UnityEngine;

public class AdsController : MonoBehaviour
{
    public static AdsController instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowInterstitial()
    {
        Debug.Log("Ad: an interstitial would show here");
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : System.EventArgs
    {
    }

    public class CustomNativeEventArgs : System.EventArgs
    {
    }
}
