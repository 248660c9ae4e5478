// Stand-in for the Unity engine: the objects, components and messages that the scripts use,
// and the small part of the engine that Unity hides (frames, scenes by name), driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = original.Copy();
            copy.name += "(Clone)";
            foreach (MonoBehaviour behaviour in copy.GetComponentsInChildren<MonoBehaviour>())
            {
                Engine.Wake(behaviour);
            }
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.Destroy();
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        private bool active = true;
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new RectTransform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            active = value;
            if (!wasActive && activeInHierarchy)
            {
                foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>().Where(b => b.gameObject.activeInHierarchy))
                {
                    Engine.Send(behaviour, "OnEnable");
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Wake(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() where T : Component => Tree().SelectMany(o => o.components.OfType<T>()).ToArray();

        public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(child => child.gameObject.Tree()).Prepend(this);

        internal GameObject Copy()
        {
            GameObject copy = (GameObject)MemberwiseClone();
            copy.components = components.Select(c => c.CopyTo(copy)).ToList();
            copy.transform.parent = null;
            copy.transform.children = new List<Transform>();
            Engine.objects.Add(copy);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy().transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        internal void Destroy()
        {
            transform.SetParent(null, false);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Destroy();
            }
            active = false;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Engine.coroutines.Add((this, routine));
            }
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Quaternion rotation;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMax;
        public Vector2 sizeDelta;
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; } = 0.9f;
        public bool isDone { get; internal set; }
    }

    // The engine's own part: the host registers each scene's builder by name and runs the frames.
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        private static string nextScene;
        internal static AsyncOperation loading;

        // Destroys every object that is not kept, then builds the scene.
        public static void LoadScene(string name)
        {
            foreach (GameObject gameObject in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
            {
                gameObject.Destroy();
            }
            scenes[name]();
        }

        internal static AsyncOperation LoadLater(string name)
        {
            nextScene = name;
            return loading = new AsyncOperation();
        }

        // Quits the app: every object goes, kept or not.
        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                gameObject.Destroy();
            }
            coroutines.Clear();
            loading = null;
        }

        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Live())
            {
                Send(behaviour, "Update");
            }
            foreach (var coroutine in coroutines.ToArray())
            {
                bool waiting = coroutine.routine.Current is AsyncOperation operation && !operation.isDone;
                if (!coroutine.owner.gameObject.activeInHierarchy || !waiting && !coroutine.routine.MoveNext())
                {
                    coroutines.Remove(coroutine);
                }
            }
            foreach (MonoBehaviour behaviour in Live())
            {
                Send(behaviour, "LateUpdate");
            }
            if (loading != null)
            {
                AsyncOperation done = loading;
                loading = null;
                LoadScene(nextScene);
                done.progress = 1;
                done.isDone = true;
            }
        }

        private static IEnumerable<MonoBehaviour> Live()
        {
            foreach (MonoBehaviour behaviour in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    yield return behaviour;
                }
            }
        }

        internal static void Wake(Component component)
        {
            Send(component, "Awake");
            if (component.gameObject.activeInHierarchy)
            {
                Send(component, "OnEnable");
            }
        }

        internal static void Send(object target, string message)
        {
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
