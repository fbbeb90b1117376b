// Stand-in for the Unity engine: the host's side, for the example and the tests: scenes, frames, clicks and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        // The loaded scene's objects, prefabs left out.
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static readonly List<string> names = new List<string>();
        internal static int scene = -1, next = -1;
        static readonly List<Action> builders = new List<Action>();
        static double fixedTime;

        // The build index is the order of registration.
        public static void Register(string name, Action build)
        {
            names.Add(name);
            builders.Add(build);
        }

        public static void Load(string name)
        {
            next = names.IndexOf(name);
            Switch();
        }

        // Keeps an object and its children out of the scene, as a prefab.
        public static void Prefab(GameObject prefab)
        {
            foreach (var g in Tree(prefab))
            {
                objects.Remove(g);
            }
        }

        public static void Run(float seconds)
        {
            // Frames are fixed at 60 a second here, unlike Unity's varying frame time: 0.5 s runs
            // 30 frames, and 0.004 s rounds to none.
            for (int i = (int)Math.Round(seconds * 60); i > 0 && !quit; i--)
            {
                Frame();
            }
        }

        public static void Frame(bool key = false)
        {
            Input.anyKey = key;
            var live = Live<MonoBehaviour>();
            foreach (var c in live)
            {
                Wake(c);
            }
            foreach (var c in live.Where(c => c.awoken && !c.started && c.gameObject.activeInHierarchy))
            {
                c.started = true;
                Send(c, "Start");
            }
            Time.deltaTime = Time.fixedDeltaTime;
            for (fixedTime += Time.timeScale / 60.0; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
            {
                Send(Live<MonoBehaviour>(), "FixedUpdate");
            }
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            // Every behaviour on an active object gets the message, as this stub has no enabled
            // flag, while Unity skips disabled behaviours.
            Send(Live<MonoBehaviour>(), "Update");
            foreach (var agent in Live<NavMeshAgent>())
            {
                agent.Move();
            }
            foreach (var g in objects.Where(g => g.destroyed).ToList())
            {
                Remove(g);
            }
            if (next >= 0)
            {
                Switch();
            }
        }

        public static void Click(GameObject clicked) => Send(clicked.components.OfType<MonoBehaviour>().ToList(), "OnMouseDown");

        internal static void Wake(MonoBehaviour c)
        {
            if (!c.awoken && c.gameObject.activeInHierarchy)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
        }

        static List<T> Live<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();

        static void Send(List<MonoBehaviour> components, string message)
        {
            foreach (var c in components)
            {
                Send(c, message);
            }
        }

        // Messages are found by name, private ones too, and reach only active objects.
        static void Send(MonoBehaviour c, string message)
        {
            var method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null && c.gameObject.activeInHierarchy)
            {
                method.Invoke(c, null);
            }
        }

        static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.SelectMany(t => Tree(t.gameObject)));

        static void Remove(GameObject root)
        {
            foreach (var g in Tree(root).ToList())
            {
                objects.Remove(g);
                g.gone = true;
                g.components.ForEach(c => c.gone = true);
            }
        }

        static void Switch()
        {
            objects.ToList().ForEach(Remove);
            scene = next;
            next = -1;
            builders[scene]();
        }
    }
}
