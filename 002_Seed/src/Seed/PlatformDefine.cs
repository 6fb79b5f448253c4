namespace Seed
{
    /// <summary>
    /// The publishing platform the client is built for.
    /// </summary>
    public class PlatformDefine
    {
        /// <summary>
        /// The distribution channel (e.g. "google"), from the setting CHANNEL; null when none is
        /// set.
        /// </summary>
        public static string getChannel()
        {
            return SysDef.GetSetting("CHANNEL");
        }
    }
}
