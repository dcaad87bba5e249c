// Stand-in for the GoogleMobileAd ad plug-in, which can't be had here: it shows no ad, it only writes to the
// console that an interstitial was loaded, and that it was shown once one was loaded.
using System;

public static class GoogleMobileAd
{
    static bool loaded;

    public static void LoadInterstitialAd()
    {
        loaded = true;
        Console.WriteLine("ad: interstitial loaded");
    }

    public static void StartInterstitialAd()
    {
        if (!loaded)
            return;
        loaded = false;
        Console.WriteLine("ad: interstitial shown");
    }
}
