// Stand-in for Unity's Debug, Time, Random, WaitForSeconds and inspector attributes.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        // Nothing is drawn.
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class Time
    {
        /// <summary>
        /// Always one sixtieth of a second in this stub, unlike Unity, where it is the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
        internal static double time => Engine.frameCount / 60.0;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        // max is excluded.
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }
}
