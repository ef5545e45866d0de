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

        /// <summary>A world point in screen pixels, for an orthographic camera (as NGUI's is).</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float w = Screen.width * rect.width, h = Screen.height * rect.height;
            return new Vector3(Screen.width * rect.x + (local.x * h / w / orthographicSize + 1f) * w / 2f,
                Screen.height * rect.y + (local.y / orthographicSize + 1f) * h / 2f, local.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial { get { return material; } set { material = value; } }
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
        public void SetTrigger(string name) { Triggers.Add(name); }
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
