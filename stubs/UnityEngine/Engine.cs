// A stand-in for the Unity engine, not the engine: the frame loop that the example host drives, and the
// engine's clock, keys, console and data folder as the scripts in src/ use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Not an engine type: the frame loop. Load drops the old scene, has the host Build the new one and
    /// starts its scripts; each Frame starts new scripts, updates the scripts on active objects, resumes
    /// the routines whose wait is over, then moves the focus and loads the scene asked for.
    /// </summary>
    public static class Engine
    {
        public static Action<string> Build;
        public static string Scene { get; private set; }
        public static Selectable Selected { get; private set; }
        internal static Selectable toSelect;
        internal static string sceneToLoad;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();
        static float time;

        public static void Load(string scene)
        {
            objects.Clear();
            routines.Clear();
            Selected = toSelect = null;
            sceneToLoad = null;
            Scene = scene;
            Build(scene);
            Scripts().ForEach(Start);
        }

        public static void Press(KeyCode key)
        {
            keys.Add(key);
        }

        public static void Frame(float seconds = 0)
        {
            time += seconds;
            foreach (var script in Scripts())
            {
                Start(script);
                Call(script, "Update");
            }
            foreach (var waiting in routines.Where(waiting => waiting.at <= time).ToList())
            {
                routines.Remove(waiting);
                Resume(waiting.routine);
            }
            keys.Clear();
            Selected = toSelect ?? Selected;
            toSelect = null;
            if (sceneToLoad != null) Load(sceneToLoad);
        }

        /// <summary>The colliders of a and b touch: each one's scripts get OnTriggerEnter2D with the other's collider.</summary>
        public static void TriggerEnter(GameObject a, GameObject b)
        {
            a.components.OfType<MonoBehaviour>().ToList().ForEach(script => Call(script, "OnTriggerEnter2D", b.GetComponent<Collider2D>()));
            b.components.OfType<MonoBehaviour>().ToList().ForEach(script => Call(script, "OnTriggerEnter2D", a.GetComponent<Collider2D>()));
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Start(MonoBehaviour script)
        {
            if (script.started) return;
            script.started = true;
            Call(script, "Start");
        }

        static void Call(MonoBehaviour script, string name, params object[] args)
        {
            script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
        }
    }

    public enum KeyCode { Tab, Return }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>The player's data folder, without a trailing separator; tests point it elsewhere.</summary>
        public static string persistentDataPath { get; set; } = Directory.CreateDirectory(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Ludo")).FullName;
    }
}
