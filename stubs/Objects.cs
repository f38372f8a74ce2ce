// Stands in for the Unity engine: objects, components, tags and the transform hierarchy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Takes a GameObject and its children out of the scene at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // A component passed in is ignored here, and removal happens at once; Unity destroys
            // components too and waits until after the current Update loop.
            if (obj is GameObject gameObject)
            {
                Engine.Remove(gameObject);
            }
        }

        /// <summary>
        /// Unity also accepts a component and keeps its GameObject; this cast throws for one
        /// instead.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here, where Unity throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool destroyed;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Looks at this object first, then its children depth first, skipping inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            if (!activeInHierarchy)
            {
                return null;
            }
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                found = found ?? child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>
        /// Live, active objects in creation order, so one kept from an earlier scene comes first.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }

        /// <summary>
        /// Finds a direct child by name.
        /// </summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }
}
