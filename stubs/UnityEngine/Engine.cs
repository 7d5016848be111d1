// Plain stand-in for the Unity engine, written from the scripts' calls: frame step, coroutines, time, input, physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
            public int frame;
        }

        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frame;

        public static void Reset()
        {
            GameObject.all.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            Input.held.Clear();
            SceneManager.pending = null;
            Time.timeScale = 1;
            Application.quitRequested = false;
        }

        // Calls a script's own message, private or public, by name.
        public static void Send(Component target, string message, params object[] args)
        {
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
        }

        /// <summary>
        /// Each frame advances time by fixedDeltaTime times timeScale and runs FixedUpdate and
        /// Update exactly once each, unlike Unity, where Update follows the real frame time and
        /// FixedUpdate may run zero or several times in a frame.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Time.time += Time.deltaTime;
            Broadcast("Start");
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
                Physics();
            }
            Broadcast("Update");
            foreach (Routine routine in routines.Where(r => r.frame < frame && Time.time >= r.until).ToList())
            {
                Resume(routine);
            }
            Broadcast("LateUpdate");
            Input.down.Clear();
            GameObject.all.RemoveAll(g => Within(g.transform, t => doomed.Contains(t.gameObject)));
            doomed.Clear();
            SceneManager.Load();
            routines.RemoveAll(r => !GameObject.all.Contains(r.owner.gameObject));
        }

        internal static bool Within(Transform transform, Func<Transform, bool> test)
        {
            return transform != null && (test(transform) || Within(transform.parent, test));
        }

        // Only to enabled behaviours on active objects; Start once, before the others.
        static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in GameObject.all.ToList().SelectMany(g => g.GetComponents<MonoBehaviour>()))
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && (message != "Start" || !behaviour.started))
                {
                    behaviour.started |= message == "Start";
                    Send(behaviour, message);
                }
            }
        }

        // To the next yield: null waits one frame, WaitForSeconds that much scaled time.
        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (routine.body.MoveNext())
            {
                routine.until = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
                routine.frame = frame;
                routines.Add(routine);
            }
        }

        static void Physics()
        {
            float step = Time.deltaTime;
            List<GameObject> active = GameObject.all.Where(g => g.activeInHierarchy).ToList();
            foreach (Rigidbody body in active.SelectMany(g => g.GetComponents<Rigidbody>()))
            {
                body.transform.position += body.velocity * step;
                body.velocity = body.velocity * Math.Max(0, 1 - body.drag * step);
            }
            foreach (NavMeshAgent agent in active.SelectMany(g => g.GetComponents<NavMeshAgent>()))
            {
                if (agent.enabled && agent.destination is Vector3 destination)
                {
                    Vector3 way = destination - agent.transform.position;
                    agent.transform.position += way * Math.Min(1, agent.speed * step / way.magnitude);
                }
            }
            Collider[] colliders = active.SelectMany(g => g.GetComponents<Collider>()).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any two active colliders whose centres are nearer than their summed radii
                    // get OnTriggerEnter once per new contact, with no trigger flag, shape or
                    // Rigidbody needed, unlike Unity, which requires a trigger collider and a
                    // Rigidbody on one side.
                    if ((a.transform.position - b.transform.position).magnitude < a.radius + b.radius && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Array.ForEach(a.GetComponents<MonoBehaviour>(), script => Send(script, "OnTriggerEnter", b));
                        Array.ForEach(b.GetComponents<MonoBehaviour>(), script => Send(script, "OnTriggerEnter", a));
                    }
                }
            }
            touching = now;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        internal static float time;

        public static float deltaTime => fixedDeltaTime * timeScale;
    }

    public enum KeyCode
    {
        Escape,
        J,
        K
    }

    // Keys by lower-case name, pressed and released by the host.
    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static readonly HashSet<string> down = new HashSet<string>();

        public static void Press(string key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(string key) => held.Remove(key);

        public static float GetAxisRaw(string axis) => axis == "Horizontal" ? Held("d") - Held("a") : Held("w") - Held("s");

        static float Held(string key) => held.Contains(key) ? 1 : 0;

        public static bool GetKeyDown(string name) => down.Contains(name);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString().ToLowerInvariant());
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        /// <summary>
        /// Never read: a load finishes at the end of the frame, with progress set straight to 1,
        /// unlike Unity, which holds the load at 0.9 while this is false.
        /// </summary>
        public bool allowSceneActivation;
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitRequested;

        public static void Quit() => quitRequested = true;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public void Set(float x, float y, float z) => this = new Vector3(x, y, z);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    // Angles in degrees: the scripts turn only about y, where rotations add.
    public struct Quaternion
    {
        public float x, y, z;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { x = x, y = y, z = z };

        public static Quaternion operator *(Quaternion a, Quaternion b) => Euler(a.x + b.x, a.y + b.y, a.z + b.z);
    }
}
