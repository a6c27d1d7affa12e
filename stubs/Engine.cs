// Stand-in for the Unity engine's player loop (UnityEngine), the host's side that the example and
// the tests play: it keeps the scene, steps time in fixed steps and runs coroutines and Invokes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        private const double Tolerance = 1e-4;
        private static long ticks;
        internal static double now;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();

        /// <summary>
        /// Steps time by 0.02 s until seconds have passed. Each step calls FixedUpdate, then Update,
        /// on every active behaviour, resumes due coroutines, runs due Invokes, then destroys what
        /// Destroy marked.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int step = (int)System.Math.Round(seconds / Step); step > 0; step--)
            {
                now = ++ticks * (double)Step;
                SendToActive("FixedUpdate");
                SendToActive("Update");
                foreach (var entry in routines.ToArray())
                {
                    if (now + Tolerance < entry.due) continue;
                    routines.Remove(entry);
                    Resume(entry.owner, entry.routine);
                }
                foreach (var entry in invokes.Where(i => now + Tolerance >= i.due).ToArray())
                {
                    invokes.Remove(entry);
                    if (entry.owner != null) entry.owner.SendMessage(entry.method);
                }
                foreach (Object obj in pendingDestroy.ToArray()) Object.DestroyImmediate(obj);
                pendingDestroy.Clear();
            }
        }

        /// <summary>Destroys every object and sets time back to 0.</summary>
        public static void Reset()
        {
            foreach (GameObject obj in objects.ToArray()) Object.DestroyImmediate(obj);
            pendingDestroy.Clear();
            invokes.Clear();
            routines.Clear();
            ticks = 0;
            now = 0;
            Application.quitRequested = false;
        }

        /// <summary>Runs a routine up to its next yield, unless its owner is destroyed.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner == null || !routine.MoveNext()) return;
            double due = routine.Current is WaitForSeconds wait ? now + wait.seconds : now;
            routines.Add((owner, routine, due));
        }

        private static void SendToActive(string message)
        {
            foreach (GameObject obj in objects.ToArray())
            {
                if (obj == null || !obj.activeInHierarchy) continue;
                foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (behaviour != null && behaviour.IsAwake) behaviour.SendMessage(message);
                }
            }
        }
    }

    public static class Time
    {
        public static float time => (float)Engine.now;
        public static float deltaTime => Engine.Step;
    }

    public static class Application
    {
        /// <summary>Set once Quit has been asked for, so a run can see it.</summary>
        public static bool quitRequested;

        public static void Quit() => quitRequested = true;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
