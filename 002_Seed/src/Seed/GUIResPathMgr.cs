using System;

namespace Seed
{
    /// <summary>
    /// The frame name of a frame class: its class name without "Frame", also the name of its view
    /// (HomelandMessageBoardFrame is "HomelandMessageBoard").
    /// </summary>
    public class GUIResPathMgr
    {
        public static string GetFrameName<TM>() where TM : GUIFrame
        {
            string name = typeof(TM).Name;
            if (name.EndsWith("Frame"))
            {
                name = name.Substring(0, name.Length - "Frame".Length);
            }
            return name;
        }
    }
}
