// Stand-in for the Unity engine's object model (UnityEngine, not served here): game objects, their
// components and hierarchy, and coroutines. The host (example, tests) builds the objects a scene
// would hold and calls the scripts' event methods itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Runs the coroutine to its end at once: WaitForSeconds waits for nothing here.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public class GameObject : Object
    {
        private static readonly List<GameObject> all = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();

        public bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { name = name, gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The first active object (its parents active too) whose names, joined by '/' from its
        /// root, are the path or end with it.
        /// </summary>
        public static GameObject Find(string path)
        {
            foreach (var candidate in all)
            {
                var fullPath = candidate.name;
                var isActive = candidate.active;
                for (var parent = candidate.transform.parent; parent != null; parent = parent.parent)
                {
                    fullPath = parent.gameObject.name + "/" + fullPath;
                    isActive &= parent.gameObject.active;
                }
                if (isActive && (fullPath == path || fullPath.EndsWith("/" + path)))
                    return candidate;
            }
            return null;
        }
    }

    public enum Space
    {
        World,
    }

    public class Transform : Component
    {
        private System.Numerics.Quaternion rotation = System.Numerics.Quaternion.Identity;

        public Vector3 position;
        public Transform parent;

        public Vector3 up
        {
            get
            {
                var v = System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitY, rotation);
                return new Vector3(v.X, v.Y, v.Z);
            }
        }

        /// <summary>
        /// Turns by the Euler angles in degrees, about the world axes: z first, then x, then y.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            const float radians = (float)(Math.PI / 180.0);
            var turn = System.Numerics.Quaternion.CreateFromYawPitchRoll(eulers.y * radians, eulers.x * radians, eulers.z * radians);
            rotation = System.Numerics.Quaternion.Normalize(turn * rotation);
        }
    }
}
