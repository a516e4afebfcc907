using UnityEngine;

/// <summary>
/// The drive scene's game state; passengers board only while CanPlay is false.
/// </summary>
public class GameControl : MonoBehaviour
{
    public static GameControl manager;

    public bool CanPlay;

    void Awake()
    {
        manager = this;
    }
}
