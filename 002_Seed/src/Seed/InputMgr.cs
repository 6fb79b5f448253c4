/*
 * Holds the input action manager, reached as App.game.inputMgr.actionMgr.
 */
using System;

namespace Seed
{
    public class InputMgr
    {
        public InputActionMgr actionMgr = new InputActionMgr();
    }
}
