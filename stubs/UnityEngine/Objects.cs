// Plain stand-in for the Unity engine, written from the scripts' calls: objects and components.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public static void Destroy(Object target)
        {
            // The cast means that destroying a component throws InvalidCastException, unlike
            // Unity, which removes just that component.
            Engine.doomed.Add((GameObject)target);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            transform = new Transform { gameObject = this, parent = parent?.transform };
            parent?.transform.children.Add(transform);
            all.Add(this);
        }

        public bool activeInHierarchy => !Engine.Within(transform, t => !t.gameObject.activeSelf);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, body = routine });
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPosition;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        public Vector3 position
        {
            // Adds the parent's position only, ignoring its rotation and scale, unlike Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index) => children[index];
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;

        public Quaternion rotation => transform.rotation;

        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;

        public void MoveRotation(Quaternion rotation) => transform.rotation = rotation;
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Animator : Component
    {
        static readonly List<string> names = new List<string>();
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public readonly List<string> triggers = new List<string>();

        /// <summary>
        /// Gives the name's index in a shared list, not a hash as Unity does, so ids depend on the
        /// order in which names are first asked for.
        /// </summary>
        public static int StringToHash(string name)
        {
            if (!names.Contains(name))
            {
                names.Add(name);
            }
            return names.IndexOf(name);
        }

        public void SetFloat(int id, float value) => floats[names[id]] = value;

        public void SetTrigger(int id) => triggers.Add(names[id]);
    }

    public class Light : Behaviour
    {
        public float range;
    }

    public class SkinnedMeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }
}
