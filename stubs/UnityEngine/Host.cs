// Stand-in for Unity's player loop (Unity is not here): the host starts the scene, runs the clock for
// InvokeRepeating and begins a new scene. Not a Unity API; the example and the tests play the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invoke
        {
            public MonoBehaviour target;
            public string method;
            public double next;
            public double rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static bool started;

        internal static double time;

        // What the scene's animations do after a trigger; the host sets it.
        public static Action<Animator, string> TriggerFired;

        public static void NewScene()
        {
            objects.Clear();
            invokes.Clear();
            started = false;
            time = 0;
            TriggerFired = null;
        }

        // OnEnable for the components of the active objects, then Start for each, as Unity does.
        public static void Start()
        {
            started = true;
            var active = objects.Where(o => o.activeSelf).ToList();
            foreach (var o in active) { Send(o, "OnEnable"); }
            foreach (var o in active.Where(o => o.activeSelf)) { StartOnce(o); }
        }

        internal static void Enable(GameObject o)
        {
            Send(o, "OnEnable");
            StartOnce(o);
        }

        // Runs each invoke that falls due within the next seconds, in time order.
        public static void Advance(double seconds)
        {
            double end = time + seconds;
            while (true)
            {
                var due = invokes.Where(i => i.next <= end + 1e-9).OrderBy(i => i.next).FirstOrDefault();
                if (due == null) { break; }
                time = due.next;
                due.next += due.rate;
                Call(due.target, due.method);
            }
            time = end;
        }

        static void StartOnce(GameObject o)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        static void Send(GameObject o, string message)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) { Call(b, message); }
        }

        static void Call(MonoBehaviour b, string method)
        {
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(b, null);
        }
    }
}
