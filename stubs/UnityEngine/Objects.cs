// A plain stand-in for the Unity engine: the objects of a scene and their components, with only
// the members that the scripts and the example call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes only a GameObject, at once, from the list Find searches; a component passed here
        /// stays in place, unlike Unity, which also destroys components and delays destruction
        /// until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject.live.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public Transform transform { get; }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            T[] found = GetComponents<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T match) { found.Add(match); }
            }
            return found.ToArray();
        }

        // Finds a live object by its name, or by a path such as "Parent/Child".
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject candidate in live)
            {
                Transform step = candidate.transform;
                int i = path.Length - 1;
                while (i >= 0 && step != null && step.gameObject.name == path[i])
                {
                    step = step.parent;
                    i--;
                }
                if (i < 0) { return candidate; }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        /// <summary>
        /// Moving the parent leaves this field unchanged, unlike Unity's world-space position.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public class Collider : Component
    {
    }
}
