// Stand-in for the Unity engine (not Unity): the frame loop, coroutines, copies and destruction, and the
// host part that does the engine's share for the example and the tests: it makes the scene's objects
// (new GameObject, AddComponent), steps frames, sets touches, keys and tilt, and reports triggers
// (GameObject.SendMessage). There is no physics, rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static double time;

        public static int frameCount { get; private set; }

        // The scene's objects of that name that are not destroyed, for the host to look at.
        public static GameObject[] Objects(string name) => objects.Where(go => go.name == name).ToArray();

        // What the scripts threw: Unity logs it and goes on, and so does this loop.
        public static readonly List<Exception> errors = new List<Exception>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double at;
        }

        // A new, empty scene: every object goes; statics, Time and PlayerPrefs stay, as in a scene load.
        public static void NewScene()
        {
            foreach (var go in objects.ToArray()) Remove(go);
            routines.Clear();
            doomed.Clear();
        }

        // An empty scene and a fresh start for the engine's own state, for a test.
        public static void Reset()
        {
            NewScene();
            time = 0;
            frameCount = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Input.current = new Touch[0];
            Input.keys.Clear();
            Input.acceleration = Vector3.zero;
            Screen.width = 1280;
            Screen.height = 720;
            PlayerPrefs.DeleteAll();
            Application.Clear();
            Random.InitState(0);
            errors.Clear();
        }

        // Input for the next frame only.
        public static void Touch(TouchPhase phase, float x, float y)
            => Input.current = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };

        public static void Key(KeyCode key) => Input.keys.Add(key);

        // The tilt stays until it is set again.
        public static void Tilt(float x) => Input.acceleration = new Vector3(x, 0, 0);

        // One frame: Start where it is due, Update, the coroutines whose wait is over, then what was destroyed.
        public static void Step(float dt = 1 / 60f)
        {
            frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            var live = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in live)
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            foreach (var b in live)
                if (Runs(b) && b.started) Call(b, "Update", null);
            foreach (var r in routines.ToArray())
            {
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.frame < frameCount && time >= r.at - 1e-6 && Runs(r.owner)) Resume(r);
            }
            foreach (var d in doomed.ToArray())
                if (time >= d.at - 1e-6)
                {
                    doomed.Remove(d);
                    if (d.obj is GameObject go) Remove(go);
                    else if (d.obj is Component c && !c.destroyed) Drop(c);
                }
            Input.current = new Touch[0];
            Input.keys.Clear();
        }

        // Frames of dt seconds (unscaled) for that long.
        public static void Run(float seconds, float dt = 1 / 60f)
        {
            for (int n = (int)Math.Ceiling(seconds / dt - 1e-4); n > 0; n--) Step(dt);
        }

        // Frames until the condition holds, or that many seconds (unscaled) have passed; tells which.
        public static bool RunUntil(Func<bool> condition, float seconds, float dt = 1 / 60f)
        {
            for (int n = (int)Math.Ceiling(seconds / dt); n > 0 && !condition(); n--) Step(dt);
            return condition();
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        // Messages are found by name, public or not; one that returns IEnumerator runs as a coroutine.
        internal static void Call(MonoBehaviour b, string name, object arg)
        {
            var key = (b.GetType(), name);
            if (!messages.TryGetValue(key, out var m))
            {
                for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                messages[key] = m;
            }
            if (m == null) return;
            try
            {
                var result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator e) StartRoutine(b, e);
            }
            catch (TargetInvocationException x)
            {
                Fail(x.InnerException);
            }
        }

        static void Fail(Exception x)
        {
            errors.Add(x);
            Console.WriteLine(x);
        }

        // Runs at once up to the first yield.
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Resume(r);
            return new Coroutine();
        }

        static void Resume(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception x)
            {
                Fail(x);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frameCount;
            r.at = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }

        // Awake for each script of an active object that has not had it.
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
                if (!b.awoken && !b.destroyed)
                {
                    b.awoken = true;
                    Call(b, "Awake", null);
                }
            foreach (var child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) doomed.Add((obj, time + t));
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            foreach (var c in go.components) c.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        static void Drop(Component c)
        {
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        // A copy of the object with its components and children, at the root, named "<name>(Clone)".
        // Public fields are copied; those that point inside the copied tree point inside the copy.
        internal static Object Copy(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = Clone(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            Wake(copy);
            return (Object)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { self = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components)
                if (!(c is Transform)) map[c] = copy.Attach(c.GetType(), false);
            foreach (var child in source.transform.children)
            {
                var sub = Clone(child.gameObject, map);
                sub.transform.parent = copy.transform;
                sub.transform.localPosition = child.localPosition;
                sub.transform.localRotation = child.localRotation;
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    var v = f.GetValue(from);
                    f.SetValue(to, v != null && map.TryGetValue(v, out var mapped) ? mapped : v);
                }
        }
    }
}
