// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run on a machine
// without the engine. It is not the engine; it holds only what the scripts and the example use.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    /// <summary>
    /// Moves by its velocity each step; no gravity and no collision detection.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            var k = (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime) / mass;
            velocity = new Vector2(velocity.x + force.x * k, velocity.y + force.y * k);
        }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Active and inside the main camera's 4:3 view (half-height 5) around the camera.
        /// </summary>
        public bool isVisible
        {
            get
            {
                var cam = Camera.main.transform.pos;
                var p = transform.pos;
                return gameObject.activeSelf && System.Math.Abs(p.x - cam.x) <= 20f / 3 && System.Math.Abs(p.y - cam.y) <= 5;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipX;
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    /// <summary>
    /// Records the state played and the bools. The clips' events are scene data: when a state plays,
    /// or a bool turns true, the named method is called after a delay on the object's scripts.
    /// </summary>
    public class Animator : Behaviour
    {
        public string state;
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>
        /// Host side: the state played when the object first becomes active.
        /// </summary>
        public string defaultState;

        private readonly List<(string name, float delay, string method)> events = new List<(string, float, string)>();

        /// <summary>
        /// Host side: an animation event of the state or bool name.
        /// </summary>
        public Animator On(string name, float delay, string method)
        {
            events.Add((name, delay, method));
            return this;
        }

        public void Play(string stateName) => Play(stateName, -1, 0);

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            Engine.Log(gameObject.name, "Animator Play " + stateName);
            Fire(stateName);
        }

        /// <summary>
        /// Logs only a change, since scripts set their bools every step.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            bools.TryGetValue(name, out var was);
            bools[name] = value;
            if (was == value) return;
            Engine.Log(gameObject.name, $"Animator SetBool {name} {value}");
            if (value) Fire(name);
        }

        private void Fire(string name)
        {
            foreach (var e in events)
                if (e.name == name)
                    Engine.Calls.Add(new Engine.Call(Engine.Now + e.delay, this, () => gameObject.SendMessage(e.method)));
        }

        internal override void Wake()
        {
            if (defaultState != null) Play(defaultState);
        }
    }

    /// <summary>
    /// Plays no sound: Play starts it from 0, and its time runs on with game time while playing.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        private float vol = 1;
        private float offset;
        private double since;

        public float volume
        {
            get => vol;
            set => vol = System.Math.Clamp(value, 0f, 1f);
        }

        public float time
        {
            get => isPlaying ? offset + (float)(Engine.Now - since) : offset;
            set
            {
                offset = value;
                since = Engine.Now;
            }
        }

        public void Play()
        {
            isPlaying = true;
            time = 0;
            Engine.Log(gameObject.name, "AudioSource Play");
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        public void Play() => Engine.Log(gameObject.name, "ParticleSystem Play");

        public void Stop() => Engine.Log(gameObject.name, "ParticleSystem Stop");
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.Scene.Find(go => go.activeSelf && go.GetComponent<Camera>() != null)?.GetComponent<Camera>();
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public readonly Collider2D collider;

        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public Transform transform => collider.transform;
    }

    public enum KeyCode
    {
        A,
        D,
        W,
        J
    }

    /// <summary>
    /// The host holds and releases keys; a key is down in the step after it was held.
    /// </summary>
    public static class Input
    {
        internal static readonly Dictionary<KeyCode, int> Held = new Dictionary<KeyCode, int>();

        public static bool GetKey(KeyCode key) => Held.ContainsKey(key);

        public static bool GetKeyDown(KeyCode key) => Held.TryGetValue(key, out var step) && step == Engine.Steps;

        public static void Hold(KeyCode key) => Held.TryAdd(key, Engine.Steps);

        public static void Release(KeyCode key) => Held.Remove(key);
    }

    public static class Screen
    {
        public static void SetResolution(int width, int height, bool fullscreen) => Engine.Log("Screen", $"SetResolution {width}x{height} fullscreen {fullscreen}");
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.Log("Application", "Quit");
            Engine.Quit = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        private float fill = 1;

        public float fillAmount
        {
            get => fill;
            set => fill = System.Math.Clamp(value, 0f, 1f);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Destroys every object and builds the scene of that build index, at the end of the step.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
    }
}

// Only named by a using in the scripts; a namespace is seen from another assembly through a type.
namespace UnityEngine.Experimental.Rendering
{
    internal static class Namespace
    {
    }
}
