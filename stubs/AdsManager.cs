// Stand-in for the ad service's AdsManager: it shows no ads. It counts and prints each interstitial,
// and prints the banner's show and hide when the banner changes (PlayerCtrl hides it every frame).
using UnityEngine;

public class AdsManager
{
    public static int interstitials = 0;
    public static bool bannerShown = false;

    public static void ShowHeyzapInterstitial()
    {
        interstitials++;
        MonoBehaviour.print("ad: interstitial");
    }

    public static void ShowBanner()
    {
        if (!bannerShown) MonoBehaviour.print("ad: banner shown");
        bannerShown = true;
    }

    public static void HideBanner()
    {
        if (bannerShown) MonoBehaviour.print("ad: banner hidden");
        bannerShown = false;
    }
}
