// Plain stand-in for the ironSource ad SDK (IronSource, IronSourceEvents): there is no ad network
// here. No ad is ready until a host says the network filled one of that kind (Fill); showing one
// logs it and uses it up, and showing no rewarded video raises show-failed.
using System;
using UnityEngine;

public class IronSource
{
    bool m_RewardedVideo, m_Interstitial;

    public static IronSource Agent { get; private set; } = new IronSource();

    public void init(string appKey) => Debug.Log("ironSource init " + appKey);
    public bool isRewardedVideoAvailable() => m_RewardedVideo;
    public bool isInterstitialReady() => m_Interstitial;

    public void showRewardedVideo()
    {
        Debug.Log(m_RewardedVideo ? "Show rewarded video" : "No rewarded video to show");
        IronSourceEvents.RewardedVideoShown(m_RewardedVideo);
        m_RewardedVideo = false;
    }

    public void showInterstitial()
    {
        Debug.Log(m_Interstitial ? "Show interstitial" : "No interstitial to show");
        m_Interstitial = false;
    }

    /// <summary>For a host: the ad network has filled a rewarded video, or an interstitial.</summary>
    public void Fill(bool rewardedVideo)
    {
        if (rewardedVideo)
            m_RewardedVideo = true;
        else
            m_Interstitial = true;
    }

    internal static void Reset() => Agent = new IronSource();
}

public static class IronSourceEvents
{
    public static event Action onRewardedVideoAdOpenedEvent, onRewardedVideoAdClosedEvent, onRewardedVideoAdStartedEvent, onRewardedVideoAdEndedEvent;
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

    internal static void RewardedVideoShown(bool shown)
    {
        if (!shown)
        {
            onRewardedVideoAdShowFailedEvent?.Invoke(new IronSourceError());
            return;
        }
        onRewardedVideoAdOpenedEvent?.Invoke();
        onRewardedVideoAdStartedEvent?.Invoke();
        onRewardedVideoAdEndedEvent?.Invoke();
        onRewardedVideoAdRewardedEvent?.Invoke(new IronSourcePlacement());
        onRewardedVideoAdClosedEvent?.Invoke();
    }
}

public class IronSourcePlacement { }

public class IronSourceError { }
