/*
 * Menu button handlers that switch to the scene at build index 1 or 0, open the store page,
 * request an in-house ad or quit the application. The video button asks AdManager for a rewarded
 * video, and AdManager falls back to an interstitial when none is ready.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class guiController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    public void onPlay()
    {
        SceneManager.LoadScene(1);
    }

    public void Rateus()
    {
        Application.OpenURL("market://details?id=com.example.toytaxi2018");
    }

    public void moreGames()
    {
        GameFoot.Ad.InHouseAd.Instance.SendAdRequest();
    }

    public void onExit()
    {
        Application.Quit();
    }

    public void watchVideo()
    {
        AdManager.Instance.ShowRewardedVideoAd();
    }

    public void goMainMenu()
    {
        SceneManager.LoadScene(0);
    }
}
