using UnityEngine;

namespace Seed
{
    /// <summary>
    /// One reward slot of the world boss result: an item slot (icon, quality frame, glows) with a
    /// title, a name and a count.
    /// </summary>
    public class BossBattleItem : ActivityInfoItem
    {
        public UILabel title;
        public UILabel itemname;
        public UILabel num;

        /// <summary>
        /// 0 shows no glow; 1 to effect.Length shows that one glow.
        /// </summary>
        public new void SetEffect(int id)
        {
            for (int i = 0; i < effect.Length; i++)
            {
                effect[i].gameObject.SetActive(i + 1 == id);
            }
        }
    }
}
