// A plain stand-in for the Unity engine, written from what the scripts and the example call.
// No physics, no rendering: objects hold what the scripts set, and the host (the example) does the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps one flat list of every object made, each holding its own components; Transform parent
    /// links form the trees, and Instantiate copies an object, its components and its children
    /// recursively.
    /// </summary>
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy();
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Removes the component at once, whereas Unity delays destruction until after the current
        /// Update loop.
        /// </summary>
        public static void Destroy(Component component)
        {
            component.gameObject.components.Remove(component);
        }
    }

    public class GameObject : Object
    {
        // The scene: every object made since the host last cleared it, in the order made.
        public static List<GameObject> scene = new List<GameObject>();
        public Transform transform;
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>(GetComponents<T>());
            foreach (Transform child in transform.children)
            {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.FindAll(obj => obj.tag == tag).ToArray();
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.components = components.ConvertAll(component => component.Copy(copy));
            copy.transform = copy.GetComponent<Transform>();
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy().transform.parent = copy.transform;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal virtual Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// Nothing keeps position and localPosition in step, unlike Unity, where setting one
        /// changes the other.
        /// </summary>
        public Vector3 localPosition;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get
            {
                return parentTransform;
            }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        internal override Component Copy(GameObject owner)
        {
            Transform copy = (Transform)base.Copy(owner);
            copy.children = new List<Transform>();
            copy.parentTransform = null;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Rigidbody : Component
    {
    }

    public class Camera : Component
    {
        /// <summary>
        /// Starts at 0, while a new Unity camera has 60.
        /// </summary>
        public float fieldOfView;
    }

    public class HingeJoint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor;
        public JointSpring spring;
        public bool useSpring;
    }

    public struct JointSpring
    {
        public float spring;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x}, {y}, {z})");
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x}, {y}, {z}, {w})");
        }
    }

    public enum KeyCode
    {
        X
    }

    public static class Input
    {
        // The names of the keys that the host has pressed in this frame.
        public static string[] keysDown = new string[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return Array.IndexOf(keysDown, key.ToString()) >= 0;
        }
    }
}
