// Plain stand-in for the Unity engine, written from the scripts' calls: scenes, UI text, navigation.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    // The host registers scene layouts by name; loads happen at the end of the frame.
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> layouts = new Dictionary<string, Action>();
        static Scene active;
        static AsyncOperation operation;
        internal static string pending;

        public static void Register(string name, Action layout) => layouts[name] = layout;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name) => LoadSceneAsync(name);

        public static AsyncOperation LoadSceneAsync(string name)
        {
            pending = name;
            return operation = new AsyncOperation();
        }

        // Removes every object but those kept by DontDestroyOnLoad, then lays out the scene.
        internal static void Load()
        {
            if (pending != null)
            {
                GameObject.all.RemoveAll(g => !Engine.Within(g.transform, t => t.gameObject.kept));
                active = new Scene { name = pending };
                pending = null;
                // An unregistered name throws KeyNotFoundException here, after the old objects are
                // gone; Unity logs an error instead.
                layouts[active.name]();
                operation.progress = 1;
                operation.isDone = true;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.AI
{
    // Walks straight to its destination in the physics step.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        internal Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}
