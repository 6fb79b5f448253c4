/*
 * Plain data for the title UI. A Tag names a group and holds its Items. Each Item carries a
 * titleId, a uiId used as the row slot, a disableTime put into a button tag, and a resType
 * choosing text (1) or texture (2) for resName.
 */
using System.Collections.Generic;

public class ProfileTitleUIInfo {

    public class Tag 
    {
        /// <summary>
        /// text
        /// </summary>
        public string titleName;

        /// <summary>
        /// 0为已经开放 1为未开放
        /// </summary>
        public int type;
        public List<Item> itemList;

        
    }

    public class Item 
    {
        public int titleId;

        public int uiId;

        public int disableTime;

        public int resType;

        public string resName;
    }
}
