using System;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// The new player's guides (s_guide_info) and the frames shown by themselves when the main
    /// city has come up (s_auto_display_info).
    /// </summary>
    public class GuideMgr
    {
        private HashSet<int> completedGuides = new HashSet<int>();

        public bool HasCompleted(int guideId)
        {
            return completedGuides.Contains(guideId);
        }

        /// <summary>
        /// A menu button became available: the guides that wait for it and are not completed
        /// start.
        /// </summary>
        public void MenuHasButton(string buttonName)
        {
            List<s_guide_info.s_guide_info_data> guides = s_guide_info.GetDataByQuery(new string[] { "condition_id" }, new string[] { "==" }, new string[] { buttonName });
            for (int i = 0; i < guides.Count; i++)
            {
                if (!HasCompleted(guides[i].id))
                {
                    Debuger.Log("guide " + guides[i].id + " starts for button " + buttonName);
                }
            }
        }

        /// <summary>
        /// Shows each frame that s_auto_display_info lists and that is registered.
        /// </summary>
        public void AutoDisplayFrame()
        {
            s_auto_display_info.LoadAllData();
            foreach (s_auto_display_info.s_auto_display_info_data data in s_auto_display_info.dataMap.Values)
            {
                if (App.game.guiMgr.getFrame(data.frame) != null)
                {
                    App.game.guiMgr.ShowFrame(data.frame, false);
                }
                else
                {
                    Debuger.Log("auto display frame is not registered: " + data.frame);
                }
            }
        }
    }
}
