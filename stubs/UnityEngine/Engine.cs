// Stand-in for the Unity engine: the engine's own part, not Unity API. The host hands it the build
// list and a builder that makes a level's objects; it loads levels and runs frames of 1/60 s.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        public static List<string> levels = new List<string>();
        public static Action<string> builder;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static string pending;

        /// <summary>The scene's objects, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.values;

        /// <summary>Drops the scene's objects and has the builder make the named level.</summary>
        public static void Load(string level)
        {
            objects.Clear();
            routines.Clear();
            pending = null;
            Application.loadedLevelName = level;
            Application.loadedLevel = levels.IndexOf(level);
            builder(level);
        }

        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds / FrameTime); frame > 0; frame--) Frame();
        }

        /// <summary>
        /// Awake, Start, Update, coroutines and LateUpdate, each only for objects active in the
        /// hierarchy; a level asked for by LoadLevel loads at the end.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Live().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            List<MonoBehaviour> live = Live().ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in live)
                if (b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.owner.gameObject.activeInHierarchy) routine.stopped = true;
                routine.Step();
            }
            routines.RemoveAll(r => r.stopped);
            foreach (MonoBehaviour b in live)
                if (b.gameObject.activeInHierarchy) Call(b, "LateUpdate");
            if (pending != null) Load(pending);
        }

        static IEnumerable<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.behaviours);

        /// <summary>Calls the method, private or public, with the value where it takes one.</summary>
        internal static object Call(MonoBehaviour behaviour, string methodName, object value = null)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Throw(e.InnerException);
                return null;
            }
        }
    }
}
