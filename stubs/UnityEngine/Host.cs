// Stand-in for the Unity engine (not Unity's code): the host entry, which does what the engine's
// player loop does for the scripts. It puts objects in the scene, steps frames on its own clock
// (Start once before the first Update, Update each frame, then the coroutines due), lets one
// object enter another's trigger and clicks an object. Nothing sleeps for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Seconds of the engine's clock.</summary>
        public static float time;
        /// <summary>The scene Application.LoadLevel last asked for.</summary>
        public static string level;
        /// <summary>What played, sounded, printed and loaded, in order; each line is also written to the console.</summary>
        public static readonly List<string> log = new List<string>();

        /// <summary>The objects of the running scene.</summary>
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static GameObject clicked;
        internal static bool loading;
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wake;
            public int frame;
        }

        /// <summary>Puts the object in the scene; its scripts start on the next frame.</summary>
        public static GameObject Add(GameObject obj)
        {
            scene.Add(obj);
            return obj;
        }

        /// <summary>Empties the scene, the saved values, the log and the clock.</summary>
        public static void Reset()
        {
            scene.Clear();
            doomed.Clear();
            routines.Clear();
            PlayerPrefs.values.Clear();
            log.Clear();
            level = null;
            loading = false;
            clicked = null;
            time = 0;
        }

        /// <summary>Steps frames of the given length until the seconds have passed.</summary>
        public static void Run(float seconds, float step = 0.1f)
        {
            for (float passed = 0; passed < seconds - step / 2; passed += step)
                Frame(step);
        }

        /// <summary>Sends OnTriggerEnter(other's collider) to the trigger's scripts.</summary>
        public static void Enter(GameObject trigger, GameObject other)
        {
            foreach (var script in trigger.components.OfType<MonoBehaviour>().ToList())
                Send(script, "OnTriggerEnter", other.collider);
        }

        /// <summary>One frame in which the mouse goes down on the object.</summary>
        public static void Click(GameObject target)
        {
            clicked = target;
            Run(0.1f);
        }

        static void Frame(float step)
        {
            time += step;
            frame++;
            var scripts = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started).ToList())
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (var script in scripts)
                Send(script, "Update");
            foreach (var routine in routines.ToList())
            {
                if (routine.frame == frame || time < routine.wake) continue;
                routines.Remove(routine);
                Resume(routine);
            }
            clicked = null;
            var gone = loading ? scene.ToList() : doomed.ToList();
            doomed.Clear();
            foreach (var obj in gone)
            {
                if (scene.Remove(obj) && !loading) Say(obj.name + " is removed");
                routines.RemoveAll(r => r.owner.gameObject == obj);
            }
            loading = false;
        }

        /// <summary>Runs a coroutine to its next yield and books it for the frame it waits for.</summary>
        internal static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext()) return;
            var wait = routine.steps.Current as WaitForSeconds;
            routine.wake = time + (wait == null ? 0 : wait.seconds);
            routine.frame = frame;
            routines.Add(routine);
        }

        /// <summary>Calls a message by name, public or not; one that returns IEnumerator runs as a coroutine.</summary>
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && method.Invoke(script, args) is IEnumerator routine)
                script.StartCoroutine(routine);
        }

        internal static void Say(string line)
        {
            log.Add(line);
            Console.WriteLine("  " + line);
        }
    }
}
