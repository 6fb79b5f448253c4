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
        /// Sets the quality frame. The sprite for each quality comes from the equipment quality
        /// enum (EquipmentCommon.EquipQuality_E), which is not in the build yet, so the frame is
        /// left as it is for now.
        /// </summary>
        public void SetQuality(int quality)
        {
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
