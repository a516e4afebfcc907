/*
 * Attaches handlers to every rewarded-video event and initialises the IronSource agent. It then
 * asks AdManager for a rewarded video, and AdManager shows an interstitial instead when none is
 * ready. All handlers have empty bodies, so none of these events changes game state here.
 */
using UnityEngine;

public class SetIronSource : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
      
        IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
        IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
        IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;

            IronSource.Agent.init("YOUR_IRONSOURCE_APP_KEY");

        // Instance is null unless an AdManager exists in a loaded scene, because the lookup falls
        // back to a scene search.
        AdManager.Instance.ShowRewardedVideoAd();
    }

    void RewardedVideoAdOpenedEvent()
    {
    }

    void RewardedVideoAdClosedEvent()
    {
    }

    /************* RewardedVideo API *************/
    void RewardedVideoAvailabilityChangedEvent(bool available)
    {
    }

    void RewardedVideoAdStartedEvent()
    {
    }

    void RewardedVideoAdEndedEvent()
    {
    }

    void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
    {
    }

    void RewardedVideoAdShowFailedEvent(IronSourceError error)
    {
    }
}
