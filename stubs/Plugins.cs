// Stand-ins for the ad, analytics and toast plug-ins: services that are not rebuilt here. Each prints
// what it was asked; Unity Ads answers as an unsupported platform.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported => false;
        public static void Initialize(string appId, bool testMode) => Console.WriteLine("[ads] Unity Ads initialize " + appId);
        public static bool isReady() => false;
        public static void Show() => Console.WriteLine("[ads] Unity Ads show");
    }
}

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    public static AdmobAd Instance() => instance;
    public void LoadInterstitialAd(bool keepTrying) => Console.WriteLine("[ads] AdMob interstitial requested");
    public void ShowInterstitialAd() => Console.WriteLine("[ads] AdMob interstitial shown");
}

public class GoogleAnalytics : UnityEngine.Object
{
    public static GoogleAnalytics instance = new GoogleAnalytics();
    public void LogScreen(string title) => Console.WriteLine("[analytics] screen: " + title);
}

public class AndroidDialogAndToastBinding
{
    public static AndroidDialogAndToastBinding instance = new AndroidDialogAndToastBinding();
    public void toastShort(string text) => Console.WriteLine("[toast] " + text);
    public void toastLong(string text) => Console.WriteLine("[toast] " + text);
}
