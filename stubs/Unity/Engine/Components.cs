// Stand-in for Unity's built-in components (colliders, camera, renderers, audio, animator, particles): not the real engine.
// They keep their state; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }
    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
    }
    public class Rigidbody : Component { }

    public class Camera : Behaviour
    {
        public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public bool orthographic;
        /// <summary>The part of the screen the camera draws to, from 0 to 1.</summary>
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>A world point in screen pixels; z is its depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float w = Screen.width * rect.width, h = Screen.height * rect.height;
            // Half the height that the camera sees: fixed when orthographic (as NGUI's is), else growing with the depth.
            float size = orthographic ? orthographicSize : local.z * System.MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3(Screen.width * rect.x + (local.x * h / w / size + 1f) * w / 2f,
                Screen.height * rect.y + (local.y / size + 1f) * h / 2f, local.z);
        }
        /// <summary>A perspective ray from the camera through a screen point (pixels, origin bottom left).</summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            float h = System.MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2), w = h * Screen.width / Screen.height;
            return new Ray(transform.position, transform.rotation * new Vector3((2 * p.x / Screen.width - 1) * w, (2 * p.y / Screen.height - 1) * h, 1));
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return new[] { material }; } }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop, mute;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip c) { clip = c; isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        /// <summary>The triggers set so far, last one last.</summary>
        public readonly List<string> Triggers = new List<string>();
        public readonly Dictionary<string, bool> Bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { Bools[name] = value; }
        /// <summary>Per trigger, the events its clip calls: a method sent with SendMessage after a delay. Set by the host.</summary>
        public Dictionary<string, KeyValuePair<string, float>[]> Events = new Dictionary<string, KeyValuePair<string, float>[]>();
        readonly List<KeyValuePair<string, float>> pending = new List<KeyValuePair<string, float>>();
        public void SetTrigger(string name)
        {
            Triggers.Add(name);
            if (Events.TryGetValue(name, out var events))
                foreach (var e in events) pending.Add(new KeyValuePair<string, float>(e.Key, Time.time + e.Value));
        }
        void Update()
        {
            foreach (var e in pending.ToArray())
                if (Time.Due(e.Value) && pending.Remove(e)) gameObject.SendMessage(e.Key);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>The particles emitted at once so far (Emit).</summary>
        public int emitted { get; private set; }
        public void Emit(int count) { emitted += count; }
    }
}
