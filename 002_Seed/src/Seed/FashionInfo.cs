namespace Seed
{
    /// <summary>
    /// A fashion (costume or fashion weapon) of the player: its two rental options (duration in
    /// days, price and currency of each) and how long it is still owned.
    /// </summary>
    public class FashionInfo
    {
        public int fashionid;
        /// <summary>1 fashion weapon, 2 costume (the item's smalltype).</summary>
        public int type;
        /// <summary>0 not owned; otherwise owned or worn.</summary>
        public int state;
        /// <summary>1 while its row shows the rental options.</summary>
        public int uistate;
        /// <summary>Which rental option is chosen: 1 the first (the row starts on it), 2 the second.</summary>
        public int daystate = 1;
        /// <summary>Seconds it is still owned: 0 expired, -1 never bought or no limit.</summary>
        public int leave_time = -1;

        public int day;
        public int count;
        public int itemtype;
        public int itemid;
        public string itemicon;
        public string itemname;

        public int day2;
        public int count2;
        public int itemtype2;
        public int itemid2;
        public string itemicon2;
        public string itemname2;
    }
}
