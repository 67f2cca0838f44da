// Stand-in for Unity's engine (not Unity itself): the host's side. It holds the scene, runs frames
// (Starts, physics, Updates, coroutines, then destroys and scene loads), sends messages by name and
// loads the scenes that the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1 / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> dying = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
        internal static double time;
        internal static int frame;
        internal static string loading;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<MonoBehaviour> waking;

        /// <summary>Set by Application.Quit; the host's loop ends on it.</summary>
        public static bool Quitting { get; internal set; }

        /// <summary>The scene objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects => objects;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>An object kept out of the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, true);

        /// <summary>Clears everything, as a new run of the program starts.</summary>
        public static void Reset()
        {
            objects.Clear();
            dying.Clear();
            coroutines.Clear();
            Physics2D.Clear();
            held.Clear();
            last.Clear();
            time = frame = 0;
            loading = null;
            Quitting = false;
            Time.timeScale = 1;
        }

        /// <summary>
        /// Destroys every scene object not kept by DontDestroyOnLoad and builds the named scene; its
        /// Awakes follow the build, once every inspector value is set, as after Unity's scene load.
        /// </summary>
        public static void Load(string name)
        {
            foreach (var o in objects.Where(o => !o.kept).ToList())
                Remove(o);
            waking = new List<MonoBehaviour>();
            scenes[name]();
            var awake = waking;
            waking = null;
            awake.ForEach(b => Send(b, "Awake"));
        }

        /// <summary>One frame of 1/60 s with these keys held.</summary>
        public static void Frame(IEnumerable<KeyCode> keys)
        {
            last = held;
            held = new HashSet<KeyCode>(keys);
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started).ToList())
            {
                b.started = true;
                Send(b, "Start");
            }
            if (Time.timeScale > 0)
                Physics2D.Step(Time.deltaTime);
            foreach (var b in Behaviours().Where(b => b.started).ToList())
                if (b.gameObject.active)
                    Send(b, "Update");
            foreach (var c in coroutines.ToList())
                c.Resume();
            coroutines.RemoveAll(c => c.done);
            foreach (var o in dying.Distinct().ToList())
                Remove(o);
            dying.Clear();
            if (loading != null)
            {
                var name = loading;
                loading = null;
                Load(name);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>());

        static void Remove(GameObject o)
        {
            objects.Remove(o);
            foreach (var c in coroutines.Where(c => c.owner.gameObject == o))
                c.done = true;
        }

        internal static void Awaken(MonoBehaviour behaviour)
        {
            if (waking != null)
                waking.Add(behaviour);
            else
                Send(behaviour, "Awake");
        }

        /// <summary>The method of that name on the most derived class that declares it, private ones too.</summary>
        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found))
                return found;
            for (var t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return methods[(type, name)] = found;
        }

        /// <summary>Calls the message if the behaviour has it; an exception is printed and the frame goes on.</summary>
        internal static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            var method = Method(behaviour.GetType(), message);
            if (method == null)
                return;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        internal static void SendAll(GameObject o, string message, object argument)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
                Send(b, message, argument);
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator body;
        internal bool done;
        int steppedIn;
        double resumeAt;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator body)
        {
            this.owner = owner;
            this.body = body;
        }

        internal void Resume()
        {
            if (done || steppedIn == Engine.frame || Engine.time < resumeAt - 1e-6 || waitFor != null && !waitFor.done)
                return;
            Advance();
        }

        internal void Advance()
        {
            steppedIn = Engine.frame;
            waitFor = null;
            resumeAt = 0;
            try
            {
                done = !body.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                done = true;
            }
            if (body.Current is WaitForSeconds wait)
                resumeAt = Engine.time + wait.seconds;
            else if (body.Current is Coroutine inner)
                waitFor = inner;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
