// Stand-in for UnityEngine's sub-namespaces that the scripts use: SceneManagement, SocialPlatforms,
// UI and AI.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene { public int buildIndex { get; internal set; } }

    public static class SceneManager
    {
        static Scene s_Active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => s_Active;

        // Roots that DontDestroyOnLoad does not keep go; a host builds the scene on sceneLoaded.
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject gameObject in GameObject.s_All.Where(g => !g.transform.parent && !g.m_KeepOnLoad).ToList())
                Object.Destroy(gameObject);
            s_Active = new Scene { buildIndex = sceneBuildIndex };
            Debug.Log("Load scene " + sceneBuildIndex);
            sceneLoaded?.Invoke(s_Active, LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string m_Text;

        public string text { get => m_Text; set => Debug.Log("Text " + gameObject.name + ": " + (m_Text = value)); }
    }
}

namespace UnityEngine.AI
{
    // Finds a straight path at once, and leaves moving the transform to others.
    public class NavMeshAgent : Behaviour
    {
        Vector3? m_Destination;

        public Vector3 destination { get => m_Destination ?? transform.position; set => m_Destination = value; }
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool pathPending => false;
        public float remainingDistance => Vector3.Distance(transform.position, destination);
        public Vector3 desiredVelocity => (destination - transform.position).normalized * speed;
    }
}
