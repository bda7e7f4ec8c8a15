// Stand-in for Unity's Animator, Debug, Application and Random (Unity is not here).
using System;

namespace UnityEngine
{
    public class Animator : Component
    {
        // Prints the trigger and lets the host play the animation's effect.
        public void SetTrigger(string name)
        {
            Console.WriteLine("Trigger " + name + " on " + gameObject.name);
            Host.TriggerFired?.Invoke(this, name);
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
        // No browser here: the address is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("Open " + url);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float value { get { return (float)random.NextDouble(); } }

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
