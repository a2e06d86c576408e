/*
 * Stand-in for the Unity engine, which is not rebuilt: objects in a tree, their components, and the
 * scripts (MonoBehaviour) that get Unity's messages. Host builds, starts and runs the scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = (object)a == null || a.destroyed;
            bool bIsNull = (object)b == null || b.destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The first shown, live component of type T, in the order the objects were made.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in Host.objects)
            {
                T found = gameObject.GetComponent<T>();
                if (found != null && gameObject.activeInHierarchy)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Removes the object at once: its shown scripts get OnDisable, then it and its children are
        /// destroyed.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                gameObject.SetActive(false);
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
                foreach (Transform child in gameObject.transform.children.ToArray())
                    DestroyImmediate(child.gameObject);
                if (gameObject.transform.parent != null)
                    gameObject.transform.parent.children.Remove(gameObject.transform);
                Host.objects.Remove(gameObject);
            }
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>
        /// A RectTransform among the components takes the place of the Transform, as in Unity.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Host.objects.Add(this);
            AddComponent(typeof(Transform));
            foreach (Type type in components)
                AddComponent(type);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        /// <summary>
        /// Shown: active itself and all its parents active.
        /// </summary>
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            Host.Refresh(this, true);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is Transform)
            {
                components.Remove(transform);
                transform = (Transform)component;
            }
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Host.behaviours.Add(behaviour);
                Host.Refresh(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                T found = component as T;
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Calls the method on every script of this shown object and of its shown children.
        /// </summary>
        public void BroadcastMessage(string methodName)
        {
            if (!activeInHierarchy)
                return;
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour)
                    Host.Send((MonoBehaviour)component, methodName);
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.BroadcastMessage(methodName);
        }

        /// <summary>
        /// For the host: the live object of that name, a shown one first, hidden ones too.
        /// </summary>
        public static GameObject Find(string name)
        {
            GameObject hidden = null;
            foreach (GameObject gameObject in Host.objects)
            {
                if (gameObject.name != name)
                    continue;
                if (gameObject.activeInHierarchy)
                    return gameObject;
                if (hidden == null)
                    hidden = gameObject;
            }
            return hidden;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// Position only: no rotation or scale. Children keep the order they were added in.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// For the host while it builds the scene; the local position is kept.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, enabled, started;

        /// <summary>
        /// Calls the named method, private too, once that much game time has passed.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Host.Invoke(this, methodName, time);
        }

        /// <summary>
        /// Runs the routine up to its first yield, then one step a frame until it ends.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Step(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
