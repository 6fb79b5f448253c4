using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Opens the tips of an item, an attribute or a title. The tips frame is not in this build
    /// yet, so a tip asked for is logged.
    /// </summary>
    public class ToolTipsMgr
    {
        public enum TipsMode
        {
            /// <summary>Only the tip, without its use buttons.</summary>
            JustUseTips,
        }

        private static ToolTipsMgr instance = null;
        public static ToolTipsMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ToolTipsMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// The tip of a packet's content: its id and type (5 an item).
        /// </summary>
        public void CreateItemTips(int id, int type)
        {
            Debuger.Log("item tips " + id + " type " + type);
        }

        /// <summary>
        /// The tip of a packet's content, shown at the icon's position.
        /// </summary>
        public void CreateItemTips(int id, Vector3 position, int type)
        {
            Debuger.Log("item tips " + id + " type " + type + " at " + position.x + "," + position.y);
        }

        public void CreateItemTips(int id, Vector3 position, TipsMode mode)
        {
            Debuger.Log("item tips " + id + " " + mode + " at " + position.x + "," + position.y);
        }

        public void CreateAttributeTips(int attId, Vector3 position)
        {
            Debuger.Log("attribute tips " + attId + " at " + position.x + "," + position.y);
        }

        /// <summary>
        /// The tip of a title, with the seconds left before it expires.
        /// </summary>
        public void CreateTitleTips(int titleId, int disableTime)
        {
            Debuger.Log("title tips " + titleId + " expires in " + disableTime);
        }
    }
}
