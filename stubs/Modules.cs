// Stand-in for the Unity modules the scripts call: attributes, Debug, PlayerPrefs (kept in
// memory), Application, audio, physics, animation and Social (the play games sign-in service).
// Nothing is shown to a player here: what Unity would show, it logs in one line.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine;

public class SerializeField : Attribute { }
public class HideInInspector : Attribute { }
public class ExecuteInEditMode : Attribute { }

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

    public static float GetFloat(string key) => s_Values.GetValueOrDefault(key) is float value ? value : 0;
    public static int GetInt(string key) => s_Values.GetValueOrDefault(key) is int value ? value : 0;
    public static void SetFloat(string key, float value) => s_Values[key] = value;
    public static void SetInt(string key, int value) => s_Values[key] = value;
    public static void DeleteAll() => s_Values.Clear();
}

public static class Application
{
    public static event Action quitting;

    public static void OpenURL(string url) => Debug.Log("Open URL " + url);

    public static void Quit()
    {
        Debug.Log("Quit");
        // Only logs and raises quitting, and the process keeps running; Unity's player exits.
        quitting?.Invoke();
    }
}

public class AudioClip : Object
{
    public float length { get; private set; }

    public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
        new AudioClip { name = name, length = (float)lengthSamples / frequency };
}

public class AudioSource : Behaviour
{
    float m_PlayingUntil;

    public AudioClip clip { get; set; }
    public bool isPlaying => Time.time < m_PlayingUntil;

    public void Play() => PlayOneShot(clip);

    public void PlayOneShot(AudioClip clip)
    {
        // A null clip throws NullReferenceException here; Unity does not throw for one.
        Debug.Log("Play sound " + clip.name);
        m_PlayingUntil = Time.time + clip.length;
    }
}

public class Collider : Component
{
    public bool enabled { get; set; } = true;
    public bool isTrigger { get; set; }
}

public class Rigidbody : Component
{
    public bool isKinematic { get; set; }
    public Vector3 velocity { get; set; }
}

public class Collision { public Collider collider; public Rigidbody rigidbody; }

public struct AnimatorStateInfo { public float normalizedTime; }

// No controller runs: parameters lead nowhere, and every state lasts one second of game time.
public class Animator : Behaviour
{
    float m_StateStart;

    public void SetBool(string name, bool value) { }
    public void SetFloat(string name, float value) { }
    public void Play(string stateName, int layer) => m_StateStart = Time.time;
    public void ForceStateNormalizedTime(float normalizedTime) => m_StateStart = Time.time - normalizedTime;

    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
        new AnimatorStateInfo { normalizedTime = Time.time - m_StateStart };
}

public static class Social
{
    /// <summary>The last score or progress reported for each leaderboard or achievement id.</summary>
    public static readonly Dictionary<string, double> reports = new Dictionary<string, double>();

    public static LocalUser localUser { get; private set; } = new LocalUser();

    public static void ShowLeaderboardUI() => Debug.Log("Show leaderboard");
    public static void ShowAchievementsUI() => Debug.Log("Show achievements");

    public static void ReportScore(long score, string board, Action<bool> callback) => Report(board, score, callback);
    public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Report(achievementID, progress, callback);

    static void Report(string id, double value, Action<bool> callback)
    {
        reports[id] = value;
        Debug.Log("Report " + id + " " + value);
        callback(true);
    }

    internal static void Reset()
    {
        reports.Clear();
        localUser = new LocalUser();
    }
}
