// Stand-in for the game engine (Unity): objects, components and transforms, with only the members
// that the game's scripts use. The engine itself is not here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Stubs;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        public static implicit operator bool(Object obj) => obj is not null && obj.Alive;

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = Copy(original);
            copy.transform.SetParent(parent);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Destruction happens at once and only for a GameObject, and a component passed in stays.
        /// Unity also removes a component, and delays any destruction until the frame's updates
        /// end.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.children.ToList())
                {
                    Destroy(child.gameObject);
                }
                gameObject.transform.SetParent(null);
                gameObject.destroyed = true;
                Host.live.Remove(gameObject);
            }
        }

        /// <summary>
        /// Only a GameObject can be passed here, because a component fails the cast. Unity accepts
        /// a component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        // As the engine's copy: references among the copied objects and components point into the copy.
        static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (Object obj in map.Values)
            {
                for (Type type = obj.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(obj) is Object value && map.TryGetValue(value, out Object mapped))
                        {
                            field.SetValue(obj, mapped);
                        }
                    }
                }
            }
            // Awake runs here even on an inactive copy. Unity waits until the object becomes
            // active.
            foreach (MonoBehaviour behaviour in map.Values.OfType<MonoBehaviour>())
            {
                behaviour.started = false;
                behaviour.Call("Awake");
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)original.MemberwiseClone();
            map[original] = copy;
            copy.components = original.components.Select(component => (Component)(map[component] = (Component)component.MemberwiseClone())).ToList();
            copy.transform = (Transform)map[original.transform];
            copy.transform.parent = null;
            copy.transform.children = new List<Transform>();
            Host.live.Add(copy);
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        public string name;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.live.Add(this);
        }

        public Transform transform { get; internal set; }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes. OnEnable and OnDisable are not called, unlike in Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        // As the engine's serializer: public List and array fields still null become empty.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type type = field.FieldType;
                if (field.GetValue(component) == null && (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
                {
                    field.SetValue(component, type.IsArray ? Array.CreateInstance(type.GetElementType(), 0) : Activator.CreateInstance(type));
                }
            }
            if (component is Transform newTransform)
            {
                if (transform != null)
                {
                    newTransform.SetParent(transform.parent);
                    transform.children.ToList().ForEach(child => child.SetParent(newTransform));
                    transform.SetParent(null);
                    components.Remove(transform);
                }
                transform = newTransform;
            }
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only an exact name matches. Unity also reads a name with slashes as a hierarchy path.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.live.FirstOrDefault(obj => obj.name == name && obj.activeInHierarchy);
        }

        /// <summary>
        /// A message that no behaviour handles is skipped silently, while Unity by default logs an
        /// error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        internal override bool Alive => gameObject.Alive;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs the coroutine at once up to its first yield; the host's frames resume it.
        public void StartCoroutine(IEnumerator routine)
        {
            new Routine(this, routine).Step();
        }

        internal void Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// Only the parents' positions add up, while Unity also applies their rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// The local position is kept, so the world position shifts. Unity keeps the world position
        /// by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    // A UI object's transform: adding it replaces the plain Transform.
    public class RectTransform : Transform
    {
    }
}
