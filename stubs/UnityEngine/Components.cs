// Engine stand-in: plain cameras, colliders, renderers, animation and audio records for the game's
// scripts; nothing is drawn or heard. Not the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float aspect = Screen.width / (float)Screen.height;
            return new Vector3(c.x + (p.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (p.y - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));

        internal Rect View()
        {
            Vector3 min = ViewportToWorldPoint(Vector3.zero), max = ViewportToWorldPoint(Vector3.one);
            return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody2D : Component { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        public readonly List<Vector3> points = new List<Vector3>();
        public float startWidth, endWidth;
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetVertexCount(int count)
        {
            while (points.Count > count) points.RemoveAt(points.Count - 1);
            while (points.Count < count) points.Add(Vector3.zero);
        }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public float speed = 1;
        /// <summary>The state last cross-faded to.</summary>
        public string state;
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out int v) ? v : 0;
        /// <summary>
        /// CrossFade only records the state name and ignores the duration, layer and start time,
        /// whereas Unity blends into the state over that time.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) => state = stateName;
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        /// <summary>Every clip played or cross-faded to, in order.</summary>
        public readonly List<string> played = new List<string>();
        /// <summary>
        /// Play always returns true here; Unity returns false when the animation cannot be played.
        /// </summary>
        public bool Play(string animation) { played.Add(animation); return true; }
        public void CrossFade(string animation, float fadeLength) => played.Add(animation);
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1, volume = 1;
        public bool loop, isPlaying;
        /// <summary>
        /// Play only sets isPlaying, which stays true until Stop is called, whereas in Unity a
        /// non-looping clip ends by itself and isPlaying turns false.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
