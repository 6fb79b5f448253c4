namespace Seed
{
    /// <summary>
    /// Calls into the publishing platform's native SDK. Without a platform SDK (this build) the
    /// calls are logged.
    /// </summary>
    public class PlatformHelper
    {
        /// <summary>
        /// Reports to the platform's analytics that the player reached a placement (a screen).
        /// </summary>
        public static void SendTJPlacement(string placement)
        {
            Debuger.Log("platform placement: " + placement);
        }

        /// <summary>
        /// Calls the platform's method with its argument, e.g. ("SetUpUser", "") for the user
        /// centre.
        /// </summary>
        public static void call(string method, string arg)
        {
            Debuger.Log("platform call: " + method + "(" + arg + ")");
        }
    }
}
