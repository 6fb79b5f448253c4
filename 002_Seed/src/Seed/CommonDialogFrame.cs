using System;

namespace Seed
{
    /// <summary>
    /// The game's message dialog.
    /// </summary>
    public class CommonDialogFrame
    {
        public static void ClientMessage(string message)
        {
            Debuger.LogError(message);
        }
    }
}
