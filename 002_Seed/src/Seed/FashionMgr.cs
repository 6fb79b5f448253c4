using System;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// The player's fashions: each FashionInfo by its fashion id, the one being worn or bought,
    /// and the costume and weapon being tried on in the profile (-1 for none).
    /// </summary>
    public class FashionMgr
    {
        private static FashionMgr instance = null;
        public static FashionMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FashionMgr();
                }
                return instance;
            }
        }

        /// <summary>The fashion the last wear or buy request is for.</summary>
        public int CurFashionID;
        public int TryFashionID = -1;
        public int TryWeaponID = -1;

        private List<FashionInfo> fashionList = new List<FashionInfo>();

        /// <summary>
        /// Adds the fashion; a fashion id is held once.
        /// </summary>
        public void AddFashion(FashionInfo info)
        {
            if (GetFashionById(info.fashionid) != null)
            {
                Debuger.Log("system has contained fashion " + info.fashionid);
                return;
            }
            fashionList.Add(info);
        }

        public FashionInfo GetFashionById(int fashionid)
        {
            for (int i = 0; i < fashionList.Count; i++)
            {
                if (fashionList[i].fashionid == fashionid)
                {
                    return fashionList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Sets uistate on every other fashion of the type (1 weapon, 2 costume), so that only
        /// the fashion picked shows its rental options.
        /// </summary>
        public void UpdateFashionUIState(int fashionid, int uistate, int type)
        {
            for (int i = 0; i < fashionList.Count; i++)
            {
                if (fashionList[i].type == type && fashionList[i].fashionid != fashionid)
                {
                    fashionList[i].uistate = uistate;
                }
            }
        }
    }
}
