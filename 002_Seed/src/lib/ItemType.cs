
namespace lib
{
    /// <summary>
    /// The kind of a reward or cost. The files name the same kinds in several styles, so the
    /// styles are aliases of one value. The numbers agree with the literal types the frames switch
    /// on beside these names (1 experience, 2 gold, 3 and 4 diamonds, 7 essence, 8 exploit,
    /// 17 resource), so no two switch labels meet.
    /// </summary>
    public enum ItemType
    {
        NONE = 0,
        ItemType_DiamondBlue = 3,
        ITEM = 5,
        Item = 5,
        enumItem = 5,
        enumEquip = 6,
        PET = 9,
        Pet = 9,
        enumPet = 9,
        enumPetScrool = 11,
        ItemType_Crystal = 16,
        ItemType_Resource = 17,
        enumRes = 17,
    }
}
