// Stand-in for the Unity engine's built-in components and assets (UnityEngine), not the engine itself: nothing is
// animated, played, drawn or simulated; each keeps what it is told, so the start program can show it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();

        // The triggers and bools given since the start program last showed them, each once.
        public List<string> got = new List<string>();

        internal override void OnCloned() => got = new List<string>();

        public static int StringToHash(string name)
        {
            names[name.GetHashCode()] = name;
            return name.GetHashCode();
        }

        public void SetTrigger(string name) => Got(name);
        public void SetTrigger(int id) => Got(names[id]);
        public void SetBool(string name, bool value) => Got(name + "=" + value);

        void Got(string entry)
        {
            if (!got.Contains(entry)) got.Add(entry);
        }
    }

    public class AudioClip : Object { }

    public class Texture : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        public bool paused { get; private set; }

        public void Play() => (isPlaying, paused) = (true, false);
        public void Pause() => (isPlaying, paused) = (false, isPlaying);
        public void Stop() => (isPlaying, paused) = (false, false);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        internal override void OnCloned() => material = new Material { color = material.color };
    }

    // Triggers only: Engine.Frame tests the boxes around the objects' positions for overlap.
    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual Vector3 Size => new Vector3(0, 0, 0);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 Size => size;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        internal override Vector3 Size => new Vector3(2 * radius, System.Math.Max(height, 2 * radius), 2 * radius);
    }

    // Its velocity moves it every frame; its position and rotation are its transform's.
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public Quaternion rotation
        {
            get => transform.rotation;
            set => transform.rotation = value;
        }
    }
}
