// Stand-in for the Google Mobile Ads interstitial script: it shows nothing, it only says so.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial()
    {
        print("Interstitial: no ad shown");
    }
}
