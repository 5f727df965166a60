// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run on a machine
// without the engine. It is not the engine; this file is its host side, which the example drives.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop, the scene list, the scene builders and the log.
    /// </summary>
    public static class Engine
    {
        internal sealed class Call
        {
            internal readonly double due;
            internal readonly Component owner;
            internal readonly Action act;

            internal Call(double due, Component owner, Action act)
            {
                this.due = due;
                this.owner = owner;
                this.act = act;
            }
        }

        internal static readonly List<GameObject> Scene = new List<GameObject>();
        internal static readonly List<GameObject> Doomed = new List<GameObject>();
        internal static readonly List<Call> Coroutines = new List<Call>();
        internal static readonly List<Call> Calls = new List<Call>();
        private static Action[] scenes;
        private static int? nextScene;
        private static bool inStep;
        private static Action<string> output;

        /// <summary>
        /// Steps run so far; a step is Time.deltaTime of game time.
        /// </summary>
        public static int Steps { get; private set; }

        public static double Now => Steps * (double)Time.deltaTime;

        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool Quit { get; internal set; }

        /// <summary>
        /// Registers the scene builders by build index, sends the log to output and loads scene 0.
        /// </summary>
        public static void Begin(Action<string> log, params Action[] builders)
        {
            output = log;
            scenes = builders;
            Steps = 0;
            Quit = false;
            Input.Held.Clear();
            Build(0);
        }

        public static GameObject Find(string name) => Scene.Find(go => go.name == name);

        internal static void Log(string who, string what) => output(FormattableString.Invariant($"{Now:0.00} {who}: {what}"));

        internal static void Load(int index)
        {
            Log("SceneManager", "LoadScene " + index);
            if (inStep) nextScene = index;
            else Build(index);
        }

        private static void Build(int index)
        {
            Scene.Clear();
            Doomed.Clear();
            Coroutines.Clear();
            Calls.Clear();
            scenes[index]();
            Wake();
        }

        /// <summary>
        /// Awake, Start and an animator's default state, once for each component of an active object.
        /// </summary>
        private static void Wake()
        {
            foreach (var go in Scene.ToArray())
                foreach (var c in go.components.ToArray())
                    if (go.activeSelf && !c.woken)
                    {
                        c.woken = true;
                        c.Wake();
                    }
        }

        /// <summary>
        /// One step: FixedUpdate, the bodies' moves, Update, then coroutines and due Invokes.
        /// </summary>
        public static void Step()
        {
            inStep = true;
            Wake();

            Send("FixedUpdate");
            foreach (var go in Scene)
            {
                var rb = go.GetComponent<Rigidbody2D>();
                if (go.activeSelf && rb != null)
                {
                    var p = go.transform.pos;
                    go.transform.pos = new Vector3(p.x + rb.velocity.x * Time.deltaTime, p.y + rb.velocity.y * Time.deltaTime, p.z);
                }
            }

            Send("Update");
            RunDue(Coroutines);
            RunDue(Calls);
            foreach (var go in Doomed) Scene.Remove(go);
            Coroutines.RemoveAll(c => Doomed.Contains(c.owner.gameObject));
            Calls.RemoveAll(c => Doomed.Contains(c.owner.gameObject));
            Doomed.Clear();
            Steps++;
            inStep = false;
            if (nextScene is int index)
            {
                nextScene = null;
                Build(index);
            }
        }

        private static void Send(string message)
        {
            foreach (var go in Scene.ToArray())
                foreach (var c in go.components.ToArray())
                    if (go.activeSelf && c is MonoBehaviour script && script.enabled && script.woken)
                        script.Send(message);
        }

        private static void RunDue(List<Call> list)
        {
            foreach (var call in list.ToArray())
                if (call.due <= Now + 1e-6 && !Doomed.Contains(call.owner.gameObject))
                {
                    list.Remove(call);
                    call.act();
                }
        }
    }
}
