// Stand-in for the AdMob plug-in: a loaded interstitial is shown as one printed line.
using System;

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    bool loaded;

    public static AdmobAd Instance() => instance;

    public void LoadInterstitialAd(bool hidden)
    {
        loaded = true;
    }

    public void ShowInterstitialAd()
    {
        if (loaded)
        {
            Console.WriteLine("AdMob interstitial shown");
        }
    }
}
