// Stand-in for the Unity engine's player loop, time, mouse and coroutines: not Unity. Engine holds
// the current scene and is what the host program drives: register and load scenes, run frames,
// click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        /// <summary>Waiting coroutines in the order in which they yielded, oldest first.</summary>
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frames;

        public static string scene { get; private set; }

        /// <summary>build creates the scene's objects; scenes are not written.</summary>
        public static void Register(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>Ends every object of the current scene, with its coroutines, and builds the named one.</summary>
        internal static void Load(string name)
        {
            objects = new List<GameObject>();
            coroutines = new List<Coroutine>();
            scene = name;
            scenes[name]();
        }

        /// <summary>A blank object outside the scene, to copy with Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>
        /// One frame: Start on behaviours not yet started, Update, then the coroutines that waited
        /// since an earlier frame, oldest first.
        /// </summary>
        public static void Frame()
        {
            List<GameObject> scene = objects;
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.enabled && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.enabled && behaviour.started && objects == scene)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutines.Contains(coroutine) && coroutine.frame < frames && Time.time + 0.0001f >= coroutine.resumeAt)
                {
                    coroutines.Remove(coroutine);
                    coroutine.Step();
                }
            }
            frames++;
            Time.time += Time.deltaTime;
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 0.0001f; t += Time.deltaTime)
            {
                Frame();
            }
        }

        /// <summary>A left click at a screen point: the button is down for the whole of one frame.</summary>
        public static void Click(Vector3 position)
        {
            Input.mousePosition = position;
            Input.down = true;
            Frame();
            Input.down = false;
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour)
            {
                Call(component, "Awake");
            }
        }

        static void Call(Component component, string message)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null)
            {
                method.Invoke(component, null);
            }
        }
    }

    public sealed class Coroutine
    {
        internal readonly IEnumerator routine;
        internal int frame;
        internal float resumeAt;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        /// <summary>Runs up to the next yield: WaitForSeconds waits game time, anything else to the next frame.</summary>
        internal void Step()
        {
            List<Coroutine> waiting = Engine.coroutines;
            if (routine.MoveNext() && waiting == Engine.coroutines)
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                frame = Engine.frames;
                resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
                waiting.Add(this);
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Game time advances one frame length each frame, 0.02 s unless a test sets a longer one, so that runs repeat.</summary>
    public static class Time
    {
        public static float deltaTime { get; set; } = 0.02f;
        public static float time { get; internal set; }
    }

    public static class Input
    {
        internal static bool down;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }
    }
}
