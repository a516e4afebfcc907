/*
 * Menu button handlers that load the scene at build index 1 or open a store or web page through
 * the platform's URL handler.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class _ManageUI : MonoBehaviour
{
    public void LoadTheGame()
    {
        SceneManager.LoadScene(1);
    }

    public void RateTheUs()
    {
        Application.OpenURL("market://details?id=com.example.toytaxi2018");
    }

    public void MoreGames()
    {
        Application.OpenURL("market://details?id=");
    }

    public void FacebookLikes()
    {
        Application.OpenURL("https://www.facebook.com/examplegamespage/");
    }
}
