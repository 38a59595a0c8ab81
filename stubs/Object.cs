// Stands in for the Unity engine: objects, components and the messages the engine sends them.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destruction is immediate here and calls no OnDisable or OnDestroy, while Unity waits
        /// until the end of the frame and calls both. A destroyed component also stays in its
        /// object's list, so GetComponent still returns it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                SceneManager.objects.Remove(go);
                foreach (var child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
            }
            obj.destroyed = true;
        }

        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            SceneManager.objects.Add(this);
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            if (activeInHierarchy && component is MonoBehaviour behaviour)
                behaviour.Activate();
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var component in components)
                if (component is T found)
                    return found;
            return null;
        }

        internal IEnumerable<MonoBehaviour> behaviours
        {
            get { foreach (var c in components.ToArray()) if (c is MonoBehaviour b) yield return b; }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            var subtree = new List<GameObject>();
            Collect(subtree);
            var before = subtree.ConvertAll(go => go.activeInHierarchy);
            activeSelf = value;
            for (int i = 0; i < subtree.Count; i++)
            {
                if (subtree[i].activeInHierarchy == before[i])
                    continue;
                foreach (var behaviour in subtree[i].behaviours)
                {
                    if (value)
                        behaviour.Activate();
                    else if (behaviour.awoken && behaviour.enabled)
                        behaviour.Call("OnDisable");
                }
            }
        }

        void Collect(List<GameObject> list)
        {
            list.Add(this);
            foreach (var child in transform.children)
                child.gameObject.Collect(list);
        }

        /// <summary>
        /// When no script has the method, this stub stays silent, unlike Unity, which by default
        /// logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy)
                return;
            foreach (var behaviour in behaviours)
                behaviour.Call(methodName, value);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            SceneManager.objects.Find(go => go.tag == tag && go.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled calls no OnEnable or OnDisable here, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (enabled)
                Call("OnEnable");
        }

        /// <summary>Calls the named method, private or not, if this script has one.</summary>
        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invoke { behaviour = this, method = methodName, due = Time.time + time, rate = repeatRate });

        public void CancelInvoke(string methodName) =>
            Engine.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// This holds a single world position, so moving a parent does not move its children,
        /// unlike Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }
}
