// Stand-in for the Unity engine (UnityEngine): a plain replacement with only the members the game's
// scripts call. No scene files exist: Find creates the child it is asked for when the scene lacks it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Objects form a tree through Transform, and each new root and each new script is registered
    /// in EngineLoop, which runs the scripts and later marks destroyed objects. Instantiate copies
    /// a subtree and then points the copies' fields at the copied objects.
    /// </summary>
    public class Object
    {
        string objectName = string.Empty;
        /// <summary>
        /// Unity's Object overloads == so that a destroyed object compares equal to null. This stub
        /// has no such operator, so a destroyed object stays non-null, and only this flag tells
        /// that it is gone.
        /// </summary>
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original is Component ? ((Component)(Object)original).gameObject : (GameObject)(Object)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            foreach (Object made in map.Values)
            {
                if (made is Component && !(made is Transform))
                    PointInside((Component)made, map);
            }
            EngineLoop.AddRoot(copy);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            T copy = Instantiate(original);
            ((copy as Component)?.transform ?? ((GameObject)(Object)copy).transform).SetParent(parent, false);
            return copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform transform = (copy as Component)?.transform ?? ((GameObject)(Object)copy).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        // The whole subtree is copied with its components and their fields.
        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name + (map.Count == 0 ? "(Clone)" : string.Empty), false);
            copy.activeSelfValue = source.activeSelfValue;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                    continue;
                // Unity copies only serialized fields. MemberwiseClone copies every field, private
                // ones included, and reference-type fields such as lists stay shared between the
                // original and the copy.
                Component made = (Component)component.MemberwiseClone();
                made.gameObject = copy;
                copy.components.Add(made);
                map[component] = made;
                if (made is MonoBehaviour)
                    EngineLoop.AddScript((MonoBehaviour)made);
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        // References that lead inside the copied subtree are pointed at the copies.
        static void PointInside(Component made, Dictionary<Object, Object> map)
        {
            for (Type type = made.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Object value = field.GetValue(made) as Object;
                    if (value != null && map.ContainsKey(value))
                        field.SetValue(made, map[value]);
                }
            }
        }

        public static void Destroy(Object obj)
        {
            // Unity's Destroy on a component removes only that component. Here the component's
            // whole GameObject is destroyed.
            GameObject gameObject = obj is Component ? ((Component)obj).gameObject : (GameObject)obj;
            EngineLoop.DestroyAtFrameEnd(gameObject);
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool root)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (root)
                EngineLoop.AddRoot(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Unity sends OnEnable or OnDisable to the object's scripts at this point, but this
            // stub only sets the flag.
            activeSelfValue = value;
        }

        // Finds an active object by name, roots first; a missing one is created at the root.
        public static GameObject Find(string name)
        {
            foreach (GameObject root in EngineLoop.Roots())
            {
                if (root.name == name && root.activeSelf)
                    return root;
            }
            foreach (GameObject root in EngineLoop.Roots())
            {
                Transform found = root.activeSelf ? FindActive(root.transform, name) : null;
                if (found != null)
                    return found.gameObject;
            }
            return new GameObject(name);
        }

        static Transform FindActive(Transform parent, string name)
        {
            foreach (Transform child in parent.children)
            {
                if (!child.gameObject.activeSelf)
                    continue;
                if (child.name == name)
                    return child;
                Transform found = FindActive(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        // An engine component (Text, Image, Animator, ...) is added when missing; a game script is
        // only where the scene put it.
        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T)
                    return (T)(object)component;
            }
            if (typeof(Component).IsAssignableFrom(typeof(T)) && typeof(T).Namespace != null && typeof(T).Namespace.StartsWith("UnityEngine"))
                return (T)(object)AddComponent(typeof(T));
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            // Unity runs Awake inside AddComponent and Instantiate when the object is active. Here
            // Awake waits for the next WakeScripts in EngineLoop.Frame.
            if (component is MonoBehaviour)
                EngineLoop.AddScript((MonoBehaviour)component);
            return component;
        }

        // The stand-in's own: what the host reads to print the screen.
        public IEnumerable<Component> Components()
        {
            return components;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal new object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            EngineLoop.AddInvoke(this, methodName, time);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentValue;
        internal List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        // The stand-in keeps one position: there is no scaling or rotating of space.
        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }

        public Transform parent
        {
            get { return parentValue; }
        }

        // Gives the named child, or the child at an "a/b" path; what the scene lacks is created there.
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string name in path.Split('/'))
            {
                Transform next = current.children.Find(child => child.name == name);
                if (next == null)
                {
                    next = new GameObject(name, false).transform;
                    next.SetParent(current, false);
                }
                current = next;
            }
            return current;
        }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            // worldPositionStays is ignored: the position field is left as it is, while Unity,
            // given true, would adjust the local position to keep the world position.
            if (parentValue != null)
                parentValue.children.Remove(this);
            else
                EngineLoop.RemoveRoot(gameObject);
            parentValue = parent;
            if (parent != null)
                parent.children.Add(this);
            else
                EngineLoop.AddRoot(gameObject);
        }

        // Walks a copy of the list, so children destroyed or moved on the way do not disturb it.
        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
