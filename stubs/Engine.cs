// Stand-in for the Unity player's own loop, which no script calls: the host gives the build list
// and builds each scene's objects; this loads scenes, runs frames and delivers a player's clicks
// as the engine would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public static string[] buildList = new string[0];
        public static Action<string> build;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static int loaded;
        internal static int? pending;

        // Builds the scene, then wakes each of its behaviours.
        public static void Load(int index)
        {
            pending = null;
            objects.Clear();
            loaded = index;
            Console.WriteLine("scene " + index + ": " + buildList[index]);
            build(buildList[index]);
            foreach (var behaviour in Behaviours())
                Call(behaviour, "Awake");
        }

        // Start runs once before a behaviour's first Update; both only on active and enabled ones.
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            var behaviours = Behaviours();
            foreach (var behaviour in behaviours.Where(b => b.isActiveAndEnabled && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.isActiveAndEnabled))
                Call(behaviour, "Update");
            Input.keyDown = KeyCode.None;
            Input.touches = new Touch[0];
            LoadPending();
        }

        // A player's click reaches the listeners only while the button is active and enabled.
        public static bool Click(Button button)
        {
            bool reached = button.isActiveAndEnabled;
            if (reached)
                button.onClick.Invoke();
            LoadPending();
            return reached;
        }

        static void LoadPending()
        {
            if (pending is int index)
                Load(index);
        }

        static List<Behaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<Behaviour>()).ToList();

        // Found by its exact name, as the engine does; an exception is logged and the frame goes on.
        static void Call(Behaviour behaviour, string method)
        {
            try
            {
                behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("error: " + e.InnerException.GetType().Name + " in " + behaviour.GetType().Name + "." + method);
            }
        }
    }
}
