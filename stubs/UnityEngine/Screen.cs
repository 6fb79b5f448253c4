// Stand-in for the Unity engine: the screen size, fixed at 1280 x 720.
namespace UnityEngine
{
    public sealed class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
