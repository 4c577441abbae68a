// Stand-in for the ad service's plug-in object "MyAds" (interstitials and rewarded video): it shows
// nothing and grants nothing; it prints what it was asked and remembers it.
using System.Collections.Generic;
using UnityEngine;

public class MyAds : MonoBehaviour
{
    public readonly List<string> asked = new List<string>();

    public void ShowInterstitialOnHomeScreen() => Ask("ShowInterstitialOnHomeScreen");
    public void ShowInterstitialOnGameOver() => Ask("ShowInterstitialOnGameOver");
    public void ShowRewardedVideo() => Ask("ShowRewardedVideo");

    private void Ask(string what) { print("MyAds stand-in: " + what); asked.Add(what); }
}
