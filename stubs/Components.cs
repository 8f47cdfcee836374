// Stand-in for the Unity engine (not Unity): the built-in components the scripts use. There are no
// clips, sounds, meshes or physics here: each component keeps what was asked of it, for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class CapsuleCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        [NonSerialized] public readonly List<AudioClip> played = new List<AudioClip>();
        public AudioClip clip;

        public void PlayOneShot(AudioClip c) => played.Add(c);
        public void Play() => played.Add(clip);

        // There is no sound to cut short.
        public void Stop()
        {
        }
    }

    public enum WrapMode { Default = 0, Once = 1 }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
        /// <summary>
        /// Length is one second here unless set; in Unity it comes from the clip and cannot be set.
        /// </summary>
        public float length = 1;
        public WrapMode wrapMode;
    }

    // Clips are states made on first use. A clip with another queued behind it ends after
    // length/speed seconds of scaled time and the next begins; the last one keeps playing,
    // but for a clip the scene marks as played once, which then stops.
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        readonly List<AnimationState> queue = new List<AnimationState>();
        AnimationState current;
        double since;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        double end => since + current.length / current.speed;

        void Advance()
        {
            while (current != null && queue.Count > 0 && Engine.time >= end)
            {
                since = end;
                current = queue[0];
                queue.RemoveAt(0);
            }
            if (current != null && current.wrapMode == WrapMode.Once && Engine.time >= end) current = null;
        }

        public bool Play(string name)
        {
            current = this[name];
            since = Engine.time;
            queue.Clear();
            // Always true, since any name makes a state; Unity returns false for a clip the
            // component lacks.
            return true;
        }

        /// <summary>
        /// The fade length is ignored and the clip starts at once, with no blend as Unity makes.
        /// </summary>
        public void CrossFade(string name, float fadeLength = 0.3f) => Play(name);

        public AnimationState CrossFadeQueued(string name, float fadeLength = 0.3f)
        {
            Advance();
            if (current == null || queue.Count == 0 && Engine.time >= end) Play(name);
            else queue.Add(this[name]);
            return this[name];
        }

        public AnimationState PlayQueued(string name) => CrossFadeQueued(name);

        public bool IsPlaying(string name)
        {
            Advance();
            return current != null && current.name == name;
        }

        public bool isPlaying
        {
            get
            {
                Advance();
                return current != null;
            }
        }

        public void Stop()
        {
            current = null;
            queue.Clear();
        }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    // An orthographic camera: orthographicSize is half the screen's height in world units.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                // The first enabled camera of an active object counts, whatever its tag; Unity
                // picks the camera tagged MainCamera.
                foreach (var go in Engine.objects)
                    if (go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float unit = 2 * orthographicSize / Screen.height;
            var offset = new Vector3((pos.x - Screen.width / 2f) * unit, (pos.y - Screen.height / 2f) * unit, 0);
            return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        // The nearest enabled collider of an active object whose box (size around its position) the ray crosses.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (var go in Engine.objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components)
                {
                    if (!(c is Collider col) || !col.enabled) continue;
                    // Boxes are axis-aligned and ignore the object's rotation and scale, and every
                    // other collider is a unit box; Unity uses the collider's real, placed shape.
                    Vector3 half = (col is BoxCollider box ? box.size : Vector3.one) * 0.5f, p = col.transform.position;
                    // With near starting at 0, a ray that begins inside a box hits it at distance
                    // 0; Unity does not report colliders the ray starts inside.
                    float near = 0, far = float.MaxValue;
                    bool crosses = true;
                    for (int i = 0; i < 3 && crosses; i++)
                    {
                        float o = ray.origin[i], d = ray.direction[i], lo = p[i] - half[i], hi = p[i] + half[i];
                        if (Math.Abs(d) < 1e-9f)
                        {
                            crosses = o >= lo && o <= hi;
                            continue;
                        }
                        float t1 = (lo - o) / d, t2 = (hi - o) / d;
                        near = Math.Max(near, Math.Min(t1, t2));
                        far = Math.Min(far, Math.Max(t1, t2));
                        crosses = near <= far;
                    }
                    if (crosses && near < best)
                    {
                        best = near;
                        hit = new RaycastHit { collider = col };
                    }
                }
            }
            return hit.collider != null;
        }
    }
}
