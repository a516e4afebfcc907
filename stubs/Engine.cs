// Stand-in for the Unity engine's object model (UnityEngine): objects, components, messages, the
// lifecycle Unity runs (Awake, OnEnable, Start, Update) and scene loading. Unity is the host and
// does not run here; a host builds the objects and calls EngineLoop.RunFrames. No physics runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool m_Destroyed;

    public string name { get; set; }

    // As in Unity, a destroyed object counts as null.
    public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.m_Destroyed;
    public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static void Destroy(Object obj, float t = 0)
    {
        if (t > 0)
            EngineLoop.s_Delayed.Add((Time.time + t, obj));
        else if (obj)
            obj.DestroyNow();
    }

    internal virtual void DestroyNow() => m_Destroyed = true;

    /// <summary>
    /// Takes only a GameObject here, and a component throws InvalidCastException; Unity also
    /// accepts a component and keeps that component's GameObject.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).m_KeepOnLoad = true;

    public static T FindObjectOfType<T>() where T : Object =>
        GameObject.s_All.Where(g => g.activeInHierarchy).SelectMany(g => g.m_Components).OfType<T>().FirstOrDefault();
}

public sealed class GameObject : Object
{
    internal static readonly List<GameObject> s_All = new List<GameObject>();
    internal readonly List<Component> m_Components = new List<Component>();
    internal bool m_KeepOnLoad;
    bool m_Active = true;

    /// <summary>
    /// Any string is accepted as a tag here; Unity throws for a tag that is not defined.
    /// </summary>
    public string tag = "Untagged";
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        s_All.Add(this);
    }

    public bool activeInHierarchy => m_Active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

    public static GameObject Find(string name) => s_All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        m_Components.Add(component);
        if (component is MonoBehaviour behaviour && activeInHierarchy)
            behaviour.Wake();
        return component;
    }

    public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => m_Components.OfType<T>().ToArray();

    public void SetActive(bool value)
    {
        if (value == m_Active)
            return;
        // Deactivating calls no OnDisable here, unlike Unity.
        m_Active = value;
        if (activeInHierarchy)
            Activate();
    }

    // The object has just become active in the hierarchy: Awake (the first time) and OnEnable
    // for its behaviours, then the same for its active children.
    void Activate()
    {
        foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
        {
            if (behaviour && activeInHierarchy)
                behaviour.Wake();
        }
        foreach (Transform child in transform.m_Children.ToList())
        {
            if (child.gameObject.m_Active && activeInHierarchy)
                child.gameObject.Activate();
        }
    }

    // Calls the method of that name on each behaviour of the object, as Unity's SendMessage does.
    public void SendMessage(string methodName, object value = null)
    {
        // A method that no behaviour has is ignored silently here; Unity's SendMessage logs an
        // error when nothing receives it.
        foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
        {
            if (behaviour)
                behaviour.Call(methodName, value == null ? new object[0] : new[] { value });
        }
    }

    /// <summary>
    /// No OnDisable or OnDestroy reaches the behaviours here, unlike Unity.
    /// </summary>
    internal override void DestroyNow()
    {
        base.DestroyNow();
        foreach (Transform child in transform.m_Children.ToList())
            child.gameObject.DestroyNow();
        transform.parent = null;
        foreach (Component component in m_Components)
            component.m_Destroyed = true;
        s_All.Remove(this);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public bool CompareTag(string tag) => gameObject.tag == tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // Itself and its descendants, those active in the hierarchy only.
    public Component[] GetComponentsInChildren(Type type) =>
        transform.SelfAndDescendants().Where(t => t.gameObject.activeInHierarchy)
            .SelectMany(t => t.gameObject.m_Components).Where(type.IsInstanceOfType).ToArray();

    internal override void DestroyNow()
    {
        base.DestroyNow();
        gameObject.m_Components.Remove(this);
    }
}

public class Behaviour : Component
{
    public bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour
{
    bool m_Awake;
    internal bool m_Started;

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        EngineLoop.s_Invokes.Add(new EngineLoop.Invoke { behaviour = this, methodName = methodName, next = Time.time + time, repeatRate = repeatRate });

    internal void Wake()
    {
        if (!m_Awake)
        {
            m_Awake = true;
            Call("Awake");
        }
        if (enabled && this)
            Call("OnEnable");
    }

    // Calls this behaviour's method of that name, if it has one, private ones too, converting a
    // number to the parameter's type.
    internal void Call(string methodName, params object[] args)
    {
        MethodInfo method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
        object[] values = method?.GetParameters().Select((p, i) => p.ParameterType.IsInstanceOfType(args[i]) ? args[i]
            : Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, values, null);
    }
}

public class Transform : Component, IEnumerable
{
    internal readonly List<Transform> m_Children = new List<Transform>();
    Transform m_Parent;
    Vector3 m_LocalPosition;

    public Quaternion localRotation { get; set; } = Quaternion.identity;

    public Vector3 position
    {
        get => m_Parent ? m_Parent.position + m_Parent.rotation * m_LocalPosition : m_LocalPosition;
        set => m_LocalPosition = m_Parent ? Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position) : value;
    }

    public Quaternion rotation
    {
        get => m_Parent ? m_Parent.rotation * localRotation : localRotation;
        set => localRotation = m_Parent ? Quaternion.Inverse(m_Parent.rotation) * value : value;
    }

    public Vector3 eulerAngles
    {
        get => rotation.eulerAngles;
        set => rotation = Quaternion.Euler(value.x, value.y, value.z);
    }

    public Vector3 forward => rotation * Vector3.forward;
    public Transform root => m_Parent ? m_Parent.root : this;

    // Setting the parent keeps the world position and rotation.
    public Transform parent
    {
        get => m_Parent;
        set
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            m_Parent?.m_Children.Remove(this);
            m_Parent = value;
            value?.m_Children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }
    }

    public IEnumerator GetEnumerator() => m_Children.ToList().GetEnumerator();

    internal IEnumerable<Transform> SelfAndDescendants() => m_Children.SelectMany(c => c.SelfAndDescendants()).Prepend(this);
}

// What the Unity player does each frame, for a host: Start, Update, due InvokeRepeating calls
// and delayed Destroys, then Time.time moves on.
public static class EngineLoop
{
    internal class Invoke { public MonoBehaviour behaviour; public string methodName; public float next, repeatRate; }

    internal static readonly List<(float time, Object obj)> s_Delayed = new List<(float, Object)>();
    internal static readonly List<Invoke> s_Invokes = new List<Invoke>();

    /// <summary>
    /// Each frame here calls only Start and Update; Unity also runs FixedUpdate, LateUpdate and
    /// physics, which nothing here calls.
    /// </summary>
    public static void RunFrames(int count)
    {
        for (int frame = 0; frame < count; frame++)
        {
            List<MonoBehaviour> behaviours = GameObject.s_All.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.m_Started && Runs(behaviour))
                {
                    behaviour.m_Started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Runs(behaviour))
                    behaviour.Call("Update");
            }
            s_Invokes.RemoveAll(invoke => !invoke.behaviour);
            foreach (Invoke invoke in s_Invokes.Where(i => i.next <= Time.time).ToList())
            {
                invoke.next += invoke.repeatRate;
                invoke.behaviour.Call(invoke.methodName);
            }
            foreach (var delayed in s_Delayed.Where(d => d.time <= Time.time).ToList())
            {
                s_Delayed.Remove(delayed);
                Object.Destroy(delayed.obj);
            }
            Time.time += Time.deltaTime;
        }
    }

    static bool Runs(MonoBehaviour behaviour) => behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

    // Starts over: no objects, saved data, timers or service state, and Time.time back at 0.
    public static void Reset()
    {
        foreach (GameObject gameObject in GameObject.s_All.ToList())
            Object.Destroy(gameObject);
        s_Delayed.Clear();
        s_Invokes.Clear();
        Time.time = 0;
        PlayerPrefs.DeleteAll();
        Social.Reset();
        IronSource.Reset();
        OneSignal.Reset();
    }
}
