// Stands in for the Unity engine, which can't be had here: objects, components and their hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies the object of original with its components and children; references and click
        /// listeners that pointed inside the original point at the copy's own parts.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            var copy = Clone(original as GameObject ?? (original as Component).gameObject, null, copies);
            copy.name += "(Clone)";
            foreach (var o in copies.Values)
                for (var t = o.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(o);
                        if (value is Object inside && copies.ContainsKey(inside))
                            field.SetValue(o, copies[inside]);
                        if (value is UnityEvent unityEvent)
                            field.SetValue(o, unityEvent.CopyFor(copies));
                    }
            copy.transform.position = position;
            return (T)copies[original];
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = (GameObject)original.MemberwiseClone();
            copies[original] = copy;
            copy.components = original.components.ConvertAll(c =>
            {
                var own = (Component)c.MemberwiseClone();
                own.gameObject = copy;
                copies[c] = own;
                return own;
            });
            copy.transform.children = new List<Transform>();
            copy.transform.SetParent(parent, false);
            foreach (var child in original.transform.children)
                Clone(child.gameObject, copy.transform, copies);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
                (gameObject.transform.parent?.children ?? PlayerLoop.roots).Remove(gameObject.transform);
            }
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            PlayerLoop.roots.Add(AddComponent<RectTransform>());
        }

        /// <summary>Every object's transform is a RectTransform here.</summary>
        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => PlayerLoop.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                PlayerLoop.Send(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() => GetComponent<T>() ?? (transform.parent == null ? default : transform.parent.GetComponentInParent<T>());
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>A child keeps its place relative to its parent.</summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            var world = position;
            (parent?.children ?? PlayerLoop.roots).Remove(this);
            parent = newParent;
            (parent?.children ?? PlayerLoop.roots).Add(this);
            if (worldPositionStays)
                position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started, enableSent;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine, owner = this };
            PlayerLoop.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }

    /// <summary>A routine that resumes once a frame, or when its WaitForSeconds has passed in game time.</summary>
    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal float wait;

        internal void Step()
        {
            try
            {
                if (routine.MoveNext())
                {
                    wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
                    return;
                }
            }
            catch (System.Exception e)
            {
                PlayerLoop.Log(e);
            }
            PlayerLoop.coroutines.Remove(this);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class RequireComponent : System.Attribute
    {
        public RequireComponent(System.Type requiredComponent) { }
    }
}
