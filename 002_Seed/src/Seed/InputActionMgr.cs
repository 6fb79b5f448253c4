/*
 * Keeps a list of input listeners, each held at most once; removing one that is absent does
 * nothing.
 */
using System;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// The listeners of the player's input actions (App.game.inputMgr.actionMgr).
    /// </summary>
    public class InputActionMgr
    {
        private List<InputActionListener> listeners = new List<InputActionListener>();

        public void RegisterListener(InputActionListener listener)
        {
            // Registering a listener twice leaves one entry.
            if (!listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }

        public void UnRegisterListener(InputActionListener listener)
        {
            listeners.Remove(listener);
        }
    }
}
