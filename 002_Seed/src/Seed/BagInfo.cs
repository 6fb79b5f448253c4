namespace Seed
{
    /// <summary>
    /// One stack in the player's bag: the item and how many, with the item table's type, power,
    /// devour experience and quality copied in when it is added.
    /// </summary>
    public class BagInfo
    {
        public int itemId;
        public int itemNum;
        public int bigtype;
        public int smalltype;
        public int fight;
        public int devourExp;
        public int quality;
    }
}
