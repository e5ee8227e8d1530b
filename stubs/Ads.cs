// Stand-ins for the ad SDK on the consoli prefab, its helper and the purchase helper: not the real
// SDKs. No ad network or store is here: ads are printed, and every purchase answers unpaid.
using System;
using UnityEngine;

namespace UnityEngine.Purchasing
{
}

namespace UnityEngine.Advertisements
{
}

namespace ConsoliDLL
{
}

public class ConsoliAds : MonoBehaviour
{
    public static ConsoliAds Instance;
    public static event Action onRewardedVideoAdCompletedEvent;
    public bool rewardedVideoReady;
    public string rateUsURL;

    void Awake()
    {
        Instance = this;
    }

    public bool IsRewardedVideoAvailable(int sceneIndex) => rewardedVideoReady;
    public string RateUsURL() => rateUsURL;
    internal static void RewardedVideoCompleted() => onRewardedVideoAdCompletedEvent?.Invoke();
}

public static class ConsoliPELDERIXUtills
{
    public static void showBanner() => Debug.Log("Ad: banner");
    public static void showExitAd() => Debug.Log("Ad: exit");

    /// <summary>Stands for a video watched to its end.</summary>
    public static void showRewardedVideo()
    {
        Debug.Log("Ad: rewarded video");
        ConsoliAds.RewardedVideoCompleted();
    }

    public static void removeAds() => PlayerPrefs.SetInt("RemoveAds", 1);
    public static void logScreen(string screen) => Debug.Log("Screen: " + screen);
}

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string Id);
    void PurchaseFailed(string sku);
}

public static class PELDERIXInAppPurchases
{
    /// <summary>No billing service is here, so every purchase answers unpaid.</summary>
    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        Debug.Log("Purchase asked: " + id);
        listener.PurchaseFailed(id);
    }
}
