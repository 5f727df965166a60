// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run on a machine
// without the engine. It is not the engine; it holds only what the scripts and the example use.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. It has no == overload, so a destroyed object is still a plain
    /// reference.
    /// </summary>
    public class Object
    {
        /// <summary>
        /// Takes the object out at the end of the step, with its coroutines and Invokes.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var go = (GameObject)obj;
            Engine.Log(go.name, "Destroy");
            Engine.Doomed.Add(go);
        }

        /// <summary>
        /// Clones the object with copies of its components; the clone's scripts get their own Start.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)", position.x, position.y) { tag = original.tag };
            foreach (var c in original.components)
                if (!(c is Transform))
                {
                    var copy = (Component)c.MemberwiseClone();
                    copy.woken = false;
                    clone.Add(copy);
                }

            Engine.Log(clone.name, "Instantiate at " + position);
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Host side: a new object stands in the loaded scene, unless it is a prefab.
        /// </summary>
        public GameObject(string name, float x = 0, float y = 0, bool prefab = false)
        {
            this.name = name;
            transform = Add(new Transform());
            transform.pos = new Vector3(x, y, 0);
            if (!prefab) Engine.Scene.Add(this);
        }

        /// <summary>
        /// Host side: puts a component on the object, as the editor does.
        /// </summary>
        public T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Log(name, "SetActive " + value);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components)
                if (c is T t) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : Component => components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();

        /// <summary>
        /// Calls the named method, public or private, on every script of the object that has it.
        /// </summary>
        public void SendMessage(string method, params object[] args)
        {
            foreach (var script in GetComponents<MonoBehaviour>()) script.Send(method, args);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool woken;

        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>
        /// Runs once, before the first step in which the object is active.
        /// </summary>
        internal virtual void Wake()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            // Runs to the first yield at once; the rest resumes in the steps to come.
            if (routine.MoveNext())
                Engine.Coroutines.Add(new Engine.Call(Engine.Now + ((routine.Current as WaitForSeconds)?.seconds ?? Time.deltaTime), this, () => StartCoroutine(routine)));
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Calls.Add(new Engine.Call(Engine.Now + time, this, () => Send(methodName)));
        }

        internal override void Wake()
        {
            Send("Awake");
            Send("Start");
        }

        internal void Send(string method, params object[] args)
        {
            var types = System.Array.ConvertAll(args, a => a.GetType());
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null)?.Invoke(this, args);
        }
    }

    public class Transform : Component
    {
        internal Vector3 pos;

        /// <summary>
        /// The direction that LookAt last turned the object's forward axis to.
        /// </summary>
        public Vector3 forward = new Vector3(0, 0, 1);

        public Vector3 position
        {
            get => pos;
            set
            {
                pos = value;
                Engine.Log(gameObject.name, "position " + value);
            }
        }

        public void LookAt(Transform target)
        {
            var d = Vector3.Distance(target.pos, pos);
            var v = target.pos - pos;
            forward = new Vector3(v.x / d, v.y / d, v.z / d);
        }
    }
}
