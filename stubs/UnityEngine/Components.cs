// Stand-in for the Unity engine's assets and built-in components that the game's scripts use
// (audio, animator, materials, renderers, light, particles, physics bodies and colliders). They
// hold the state the scripts set and read; nothing is played, drawn or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;

        public void Stop() => isPlaying = false;

        /// <summary>No sound is heard here, so each one-shot goes to the game's log by its clip's name.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("AudioSource.PlayOneShot(" + (clip ? clip.name : "null") + ")");
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class Skybox : Behaviour
    {
        public Material material;
    }

    public class Light : Behaviour
    {
        public Color color;
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    /// <summary>What the host hands to OnCollisionEnter.</summary>
    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject other) => gameObject = other;
    }
}
