// Stand-ins for the ad services (AdMob interstitials, Unity rewarded ads): not rebuilt; they only say
// that an ad was asked for, and give no reward.
using System;

public class AdMobManager
{
    public static AdMobManager _AdMobInstance = new AdMobManager();
    public void showInterstitial() => Console.WriteLine("ad: interstitial asked for");
}

public class UnityAds
{
    public static UnityAds _UnityAdInstance = new UnityAds();
    public void UnityRewardedAds() => Console.WriteLine("ad: rewarded video asked for (no reward)");
}
