using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state: the tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's share for a test: an empty scene, the scripts' statics as a fresh start left them,
// and objects built as a scene would load them.
public abstract class Host : IDisposable
{
    /// <summary>
    /// Every static field of the scripts' assembly that a test can change: const and readonly ones
    /// are left out.
    /// </summary>
    static readonly FieldInfo[] statics = typeof(mapclicks).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
    /// <summary>
    /// Read once, before any test runs, so these are the values a fresh start has.
    /// </summary>
    static readonly object[] fresh = statics.Select(f => f.GetValue(null)).ToArray();

    protected Host()
    {
        // The engine resets first, then the statics go back to their fresh values.
        Engine.Reset();
        for (int i = 0; i < statics.Length; i++) statics[i].SetValue(null, fresh[i]);
    }

    // Nothing the scripts ran threw.
    public void Dispose() => Assert.Empty(Engine.errors);

    // An object with what a body in the scene has: animation, sound, a collider and a renderer.
    protected static GameObject Body(string name, Transform parent = null, bool hidden = false)
    {
        // A hidden body is inactive, so its scripts stay asleep.
        var go = new GameObject(name) { active = !hidden };
        go.AddComponent<Animation>();
        go.AddComponent<AudioSource>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<Renderer>();
        go.transform.parent = parent;
        return go;
    }

    // A script on a new body, or on the given one; init sets the fields that the scene shares, the
    // others get objects of their own (a GameObject field, a panel, starts hidden), and Awake comes
    // once all are wired, as in a scene load.
    protected static T Add<T>(object at, Action<T> init = null) where T : MonoBehaviour
    {
        // A string makes a new body of that name; any other type of at fails here.
        var go = at as GameObject ?? (at as Component)?.gameObject ?? Body((string)at);
        bool active = go.activeSelf;
        // The object is switched off while wiring so that Awake and OnEnable wait until every
        // field is set.
        go.SetActive(false);
        var s = go.AddComponent<T>();
        init?.Invoke(s);
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // Fields set by init are kept; only public instance fields left null are filled.
            if (f.GetValue(s) != null) continue;
            if (f.FieldType == typeof(Transform)) f.SetValue(s, Body(f.Name).transform);
            else if (f.FieldType == typeof(GameObject)) f.SetValue(s, Body(f.Name, hidden: true));
            else if (f.FieldType == typeof(Image) || f.FieldType == typeof(Text))
                f.SetValue(s, new GameObject(f.Name).AddComponent(f.FieldType));
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(s, new AudioClip { name = f.Name });
        }
        // Switching back on wakes the scripts; an object that was inactive, as on the shelf, stays
        // asleep.
        go.SetActive(active);
        return s;
    }

    // A prefab: a body kept under an inactive holder, so that only its copies run.
    protected static T Prefab<T>(string name, Action<T> init = null) where T : MonoBehaviour
    {
        // The shelf is made once and stays inactive, so scripts on it never run.
        if (shelf == null) shelf = new GameObject("prefabs") { active = false };
        return Add(Body(name, shelf.transform), init);
    }

    static GameObject shelf;

    // A trigger, as physics would report it: other's collider meets the object.
    protected static void Enter(Component at, GameObject other) => at.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
    /// <summary>
    /// Like Enter, these need other to carry a Collider, which every Body has.
    /// </summary>
    protected static void Stay(Component at, GameObject other) => at.gameObject.SendMessage("OnTriggerStay", other.GetComponent<Collider>());
    protected static void Exit(Component at, GameObject other) => at.gameObject.SendMessage("OnTriggerExit", other.GetComponent<Collider>());

    protected static bool Playing(Component at, string clip) => at.GetComponent<Animation>().IsPlaying(clip);
    /// <summary>
    /// The clips the object's AudioSource played, in order.
    /// </summary>
    protected static List<AudioClip> Played(Component at) => at.GetComponent<AudioSource>().played;
    protected static int Count(string name) => Engine.Objects(name).Length;
}

// A level's scene: the player's body, with the collider the others meet, and its animated model.
public abstract class Level : Host
{
    protected readonly GameObject player;
    protected readonly Transform model;
    readonly HashSet<GameObject> passed = new HashSet<GameObject>();

    protected Level(string name = "Achilles")
    {
        player = Body(name);
        // The animated model is a child named "stealth" under the player's body.
        model = Body("stealth", player.transform).transform;
    }

    // Frames of a run, with what physics would report: each marker of these names that the player
    // passes meets the collider of `at`, once.
    protected void Ride(float seconds, Component at, params string[] markers)
    {
        // 60 frames a second, so 1.1 s is 66 frames.
        for (int n = (int)System.Math.Round(seconds * 60); n > 0; n--)
        {
            // A marker is met once, when the player's z reaches it while it is active; passed
            // keeps this across calls in one test.
            Engine.Step();
            foreach (var name in markers)
                foreach (var marker in Engine.Objects(name))
                    if (marker.activeInHierarchy && marker.transform.position.z <= player.transform.position.z && passed.Add(marker))
                        Enter(at, marker);
        }
    }

    // A swipe from the screen's middle, as the finger would make it.
    protected static void Swipe(float dx, float dy)
    {
        Engine.Touch(TouchPhase.Began, 600, 300);
        Engine.Step();
        // The move comes a frame after the touch; a positive dy is a swipe up.
        Engine.Touch(TouchPhase.Moved, 600 + dx, 300 + dy);
        Engine.Step();
        // 0.2 s lets the lane change, jump or duck start.
        Engine.Run(0.2f);
    }
}
