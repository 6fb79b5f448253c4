// Stand-in for the Unity engine: Mathf and Random, the small math helpers the scripts call.
using System;

namespace UnityEngine
{
    public struct Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static int Abs(int value) { return Math.Abs(value); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
    }

    public sealed class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            lock (source) return min + (float)source.NextDouble() * (max - min);
        }

        /// <summary>An int from min (included) to max (excluded); min when max &lt;= min.</summary>
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            lock (source) return source.Next(min, max);
        }
    }
}
