using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The main city's hint that a better piece of equipment is in the bag: its name, icon and
    /// quality frame, and the buttons that show its tips or wear it (their Tag is the item id).
    /// </summary>
    public class EquipTip : MonoBehaviour
    {
        public UILabel Equipname;
        public DynamicTexture icon;
        public NGUIButtonEvent EquipItemEvent;
        public NGUIButtonEvent EquipEvent;
        public int itemid;
        [SerializeField] private UISprite bg;

        public void SetQuality(int quality)
        {
            bg.spriteName = CommonTools.GetItemQualityBg(quality);
        }
    }
}
