/*
 * Keeps one ad controller that survives scene loads and wraps the IronSource agent's interstitial
 * and rewarded-video calls, each behind an availability check. Awake keeps the first instance,
 * destroys later copies, and shows an interstitial once at startup. Other scripts reach it through
 * Instance, which searches the scene when the field is empty.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class AdManager : MonoBehaviour
{
    private int m_AdCount;

    private static AdManager _instance;

    public static AdManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdManager>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        if (!_instance)
        {
            _instance = this;
        }
        else
        {
            // A duplicate is destroyed, and the rest of Awake, the ad call included, is skipped.
            Destroy(gameObject);
            return;
        }
        
        DontDestroyOnLoad(gameObject);

        ShowInterstitialAd();
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Every call is counted, but a video is shown only on multiples of adFrequency and only if one
    /// is ready. With adFrequency 3, calls 3, 6 and 9 may show a video, and the other calls only
    /// count.
    /// </summary>
    public void ShowRewardedVideoAd(int adFrequency)
    {
        m_AdCount++;

        if (m_AdCount % adFrequency == 0 && IronSource.Agent.isRewardedVideoAvailable())
        {
           
            IronSource.Agent.showRewardedVideo();
        }
    }

    /// <summary>
    /// When no rewarded video is available, this shows an interstitial instead.
    /// </summary>
    public void ShowRewardedVideoAd()
    {
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
          
            IronSource.Agent.showRewardedVideo();
        }
        else
            ShowInterstitialAd();
    }

    public void InvokeInterstitialAd(float invokeTime)
    {
        // invokeTime is both the first delay and the interval, so 30 shows an ad at 30 s, 60 s and
        // so on. Each call adds another repeating schedule, and the schedules keep running across
        // scenes because the object persists.
        InvokeRepeating("ShowInterstitialAd", invokeTime, invokeTime);
    }

    public void ShowInterstitialAd()
    {
        if (IronSource.Agent.isInterstitialReady())
        {
            
            IronSource.Agent.showInterstitial();
        }
    }

    public bool IsRewardedVideoReady
    {
        get
        {
            return (IronSource.Agent.isRewardedVideoAvailable());
        }
    }
}
