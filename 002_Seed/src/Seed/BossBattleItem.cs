using UnityEngine;

namespace Seed
{
    /// <summary>
    /// One reward slot of the world boss result: icon, quality frame, title, name, count, and
    /// the glow of its quality.
    /// </summary>
    public class BossBattleItem : MonoBehaviour
    {
        public DynamicTexture icon;
        public UISprite bg;
        public UILabel title;
        public UILabel itemname;
        public UILabel num;
        public Transform[] effect;

        /// <summary>
        /// Maps an equipment quality to its frame; unknown values fall back to the normal frame.
        /// </summary>
        public void SetQuality(int quality)
        {
            string bgname = "box1_bg";
            switch ((EquipmentCommon.EquipQuality_E)quality)
            {
                case EquipmentCommon.EquipQuality_E.normal:
                    bgname = "box1_bg";
                    break;
                case EquipmentCommon.EquipQuality_E.green:
                    bgname = "box2_bg";
                    break;
                case EquipmentCommon.EquipQuality_E.blue:
                    bgname = "box3_bg";
                    break;
                case EquipmentCommon.EquipQuality_E.purple:
                    bgname = "box4_bg";
                    break;
                case EquipmentCommon.EquipQuality_E.orange:
                    bgname = "box5_bg";
                    break;
                case EquipmentCommon.EquipQuality_E.yellow:
                    bgname = "box6_bg";
                    break;
            }
            bg.spriteName = bgname;
        }

        /// <summary>
        /// 0 shows no glow; 1 to effect.Length shows that one glow.
        /// </summary>
        public void SetEffect(int id)
        {
            for (int i = 0; i < effect.Length; i++)
            {
                effect[i].gameObject.SetActive(i + 1 == id);
            }
        }
    }
}
