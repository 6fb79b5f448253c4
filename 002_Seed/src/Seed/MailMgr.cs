namespace Seed
{
    /// <summary>
    /// The player's mail.
    /// </summary>
    public class MailMgr
    {
        private static MailMgr instance = null;
        public static MailMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MailMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// The mail button goes from the menu when no mail is waiting.
        /// </summary>
        public bool IsRemoveMailIcon()
        {
            return App.game.localUserData.curMailNum <= 0;
        }
    }
}
