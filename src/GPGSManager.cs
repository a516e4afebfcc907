/*
 * Holds one persistent helper that shows the leaderboard and achievement screens and reports
 * scores and achievement progress through Unity's Social API. Every public call first checks that
 * the local user is authenticated. When the user is not, the display methods start a login
 * instead, while the reporting methods do nothing. The achievement checks read progress from
 * PlayerPrefs keys written elsewhere, such as the tutorial flag that TutorialManager sets before
 * it calls TutorialCompleted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class GPGSManager : MonoBehaviour {

    public static GPGSManager _instance;

    public static GPGSManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GPGSManager>();
            }

            return _instance;
        }
    }

    // Use this for initialization
    void Awake()
    {
        // Only a different existing instance causes this object to be destroyed, so the first
        // object, or this same one seen again, is kept and survives scene loads.
        if (_instance && _instance != this)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
   
    }

    // Use this for initialization
    void Start()
    {
    }

    void LogIn()
    {
        // The callback only logs the result; nothing is retried or shown afterwards.
        Social.localUser.Authenticate((bool success) => {
            Debug.Log("Login " + success);
        });
    }

    public void ShowLeaderboard()
    {
        // When the user is not signed in, this only starts a login, so the player must press again
        // after it succeeds to see the leaderboard.
        if (Social.localUser.authenticated)
            Social.ShowLeaderboardUI();
        else
        {
            LogIn();
        }
    }

    public void ShowAchievement()
    {
        if (Social.localUser.authenticated)
            Social.ShowAchievementsUI();
        else
        {
            LogIn();
        }
    }

    public void AddToLeaderBorad(float money)
    {
        if (Social.localUser.authenticated)
        {
            // The cast truncates money to a whole number, so 123.75 is posted as 123.
            Social.ReportScore((long)money, "YOUR_LEADERBOARD_TOY_TAXI_ID", (bool success) => {
                if (success)
                {
                    Debug.Log("Update Money Success " + money);
                }
                else
                {
                    Debug.Log("Update Money Fail");
                }
            });
        }
    }

    /// <summary>
    /// Checks the saved money from the top tier down and reports only the highest tier reached. For
    /// example, 600 reports only the 500 tier and not the 100, 50 or 10 tiers. Any amount under 10
    /// reports the first-mission achievement.
    /// </summary>
    public void CheckMoneyAchievement()
    {
        if (Social.localUser.authenticated)
        {
            if (PlayerPrefs.GetFloat("Money") >= 5000)
            {
                // A progress of 100 marks the achievement as fully complete.
                Social.ReportProgress("YOUR_ACHIEVEMENT_GOD_OF_DRIVING_ID", 100, (bool success) =>
                {
                    Debug.Log("God of driving Achievemnt completed " + success);
                });
            }
            else if (PlayerPrefs.GetFloat("Money") >= 500)
            {

                Social.ReportProgress("YOUR_ACHIEVEMENT_SUPER_RICH_ID", 100, (bool success) =>
                {
                    Debug.Log("Super rich driver Achievemnt completed " + success);
                });

            }
            else if (PlayerPrefs.GetFloat("Money") >= 100)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_100_ID", 100, (bool success) =>
                {
                    Debug.Log("100 $ Achievemnt completed " + success);
                });

            }
            else if (PlayerPrefs.GetFloat("Money") >= 50)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_50_ID", 100, (bool success) =>
                {
                    Debug.Log("50 $ Achievemnt completed " + success);
                });

            }
            else if (PlayerPrefs.GetFloat("Money") >= 10)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_10_ID", 100, (bool success) =>
                {
                    Debug.Log("10 $ Achievemnt completed " + success);
                });

            }
            else
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_FIRST_MISSION_ID", 100, (bool success) =>
                {
                    Debug.Log("First Mission Achievemnt completed " + success);
                });
            }
        }
    }

    public void TutorialCompleted()
    {
        if (Social.localUser.authenticated)
        {
            if (PlayerPrefs.GetInt("Tutorial") == 1)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_TUTORIAL_ID", 100, (bool success) =>
                {
                    Debug.Log("Tutorial Achievemnt completed " + success);

                });
            }
        }
    }

    public void RashDriverAchievmentCompleted()
    {
        if (Social.localUser.authenticated)
        {
            // The count must equal exactly 5; a saved value of 6 reports nothing.
            if (PlayerPrefs.GetInt("RashDrive") == 5)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_RASH_DRIVING_ID", 100, (bool success) =>
                {
                    Debug.Log("Rash driving Achievemnt completed " + success);

                });
            }
        }
    }
  
}
