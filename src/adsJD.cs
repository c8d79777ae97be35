using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The interstitial ad between missions. GameManager requests it once in Start and shows it on a
/// win, a fail and a pause.
/// </summary>
public class adsJD : MonoBehaviour
{
    public string interstitialPlacement = "video";

    public void requestInterstitialAd()
    {
        Advertisement.Load(interstitialPlacement);
    }

    public void showInterstitialAd()
    {
        if (Advertisement.IsReady(interstitialPlacement))
        {
            Advertisement.Show(interstitialPlacement);
        }
    }
}
