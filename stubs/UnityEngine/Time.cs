// Stand-in for the Unity engine: game time, advanced by Engine.Frame() in fixed steps.
namespace UnityEngine
{
    public sealed class Time
    {
        static float dt = 0.02f;
        static double now, sinceStart; // summed in double so that fixed steps add up exactly enough
        internal static int frame;

        /// <summary>The length of the current frame (Engine.DeltaTime, 0.02 s by default).</summary>
        public static float deltaTime { get { return dt; } }

        /// <summary>Game time at the start of this frame.</summary>
        public static float time { get { return (float)now; } }

        /// <summary>Advances with the frames like time (a fixed-step host has no separate wall clock).</summary>
        public static float realtimeSinceStartup { get { return (float)sinceStart; } }

        internal static void Advance(float step)
        {
            frame++;
            dt = step;
            now += step;
            sinceStart += step;
        }
    }
}
