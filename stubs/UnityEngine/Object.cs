// Stand-in for the Unity engine: objects, components, game objects and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        // Set once the object has left the scene; from then on it compares equal to null.
        internal bool gone;

        static bool Dead(Object o) => (object)o == null || o.gone;

        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => base.Equals(o);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Anything but a GameObject is ignored in this stub, unlike Unity, which also destroys
        /// components and assets.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Marked only: the object leaves the scene at the end of the frame.
            if (obj is GameObject g)
            {
                g.destroyed = true;
            }
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map);
            copy.name += "(Clone)";
            copy.transform.position = position;
            // The rotation argument is ignored and the copy's angles are zeroed, unlike Unity,
            // which applies the given rotation.
            copy.transform.eulerAngles = new Vector3();
            foreach (var c in map.Values.OfType<Component>())
            {
                // Fields that point into the original's hierarchy point to the copy's counterpart.
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped))
                        {
                            f.SetValue(c, mapped);
                        }
                    }
                }
            }
            foreach (var c in map.Values.OfType<MonoBehaviour>())
            {
                Engine.Wake(c);
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            g.transform.position = original.transform.position;
            g.transform.eulerAngles = original.transform.eulerAngles;
            g.transform.parent = parent;
            map[original] = g;
            map[original.transform] = g.transform;
            foreach (var c in original.components.Skip(1))
            {
                var k = (Component)c.MemberwiseClone();
                k.awoken = k.started = false;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (var child in original.transform.children)
            {
                Copy(child.gameObject, g.transform, map);
            }
            return g;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here: Unity calls OnEnable or OnDisable at once, and Awake on
        /// first activation, while this stub sends nothing and leaves Awake and Start to the next
        /// Engine.Frame.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(r.type.IsInstanceOfType))
                {
                    Add((Component)Activator.CreateInstance(r.type));
                }
            }
            return (T)Add(new T());
        }

        Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject FindWithTag(string tag) => Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Transform : Component
    {
        /// <summary>
        /// Positions are plain world values, so moving a parent does not carry its children along,
        /// unlike Unity.
        /// </summary>
        public Vector3 position;
        public Vector3 eulerAngles;
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;

        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
            }
        }

        public void Rotate(Vector3 angles) => Rotate(angles.x, angles.y, angles.z);

        public void Rotate(float x, float y, float z)
        {
            eulerAngles = new Vector3(Wrap(eulerAngles.x + x), Wrap(eulerAngles.y + y), Wrap(eulerAngles.z + z));
        }

        public void LookAt(Vector3 target)
        {
            double dx = target.x - position.x, dy = target.y - position.y, dz = target.z - position.z;
            eulerAngles = new Vector3(Wrap(-Math.Atan2(dy, Math.Sqrt(dx * dx + dz * dz)) * 180 / Math.PI), Wrap(Math.Atan2(dx, dz) * 180 / Math.PI), 0);
        }

        // Euler angles stay within 0 to 360 degrees, as Unity shows them.
        static float Wrap(double degrees) => (float)((degrees % 360 + 360) % 360);
    }
}
