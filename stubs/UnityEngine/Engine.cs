// Stand-in for the Unity engine: time, input, prefs, cursor, application, physics parts, audio and cameras.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static int frameCount;
        public static float time => frameCount * 0.02f;
        /// <summary>
        /// deltaTime is fixed at 0.02 s here, unlike Unity, where it is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
    }

    public enum KeyCode { F, N, R, U }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    // Int values by key, in memory for the run.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public enum CursorLockMode { None }

    public static class Cursor
    {
        public static bool visible;
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static bool isPlaying { get; private set; } = true;

        public static void Quit() => isPlaying = false;
    }

    public class Collider : Behaviour { }
    public class SphereCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject;
    }

    // No solver: velocity is what the host sets, and what AddForce adds (mass 1).
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force) => velocity = velocity + force * Time.fixedDeltaTime;
    }

    public class Renderer : Behaviour { }

    public class MeshRenderer : Renderer
    {
        public Material material;
    }

    public class Material : Object
    {
        public Color color;
    }

    // The host sets particleCount, in the particle renderer's place.
    public class ParticleSystem : Component
    {
        public int particleCount;
        private Color color;

        public MainModule main => new MainModule { system = this };

        public struct MainModule
        {
            internal ParticleSystem system;
            public Color startColor { get => system.color; set => system.color = value; }
        }
    }

    public class AudioClip : Object
    {
        public int samples;
    }

    // The speaker's stand-in: each sound played prints one line.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public int timeSamples;

        public void Play() => Console.WriteLine("sound: " + clip.name);
        /// <summary>
        /// volumeScale is ignored here, whereas Unity scales the clip's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine("sound: " + clip.name);
    }

    public class AudioListener : Behaviour { }
    public class Camera : Behaviour { }
    public class Canvas : Behaviour { }
}
