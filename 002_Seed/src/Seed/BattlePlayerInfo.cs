using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The player's panel in battle: the health bar with its percentage, the damage dealt, and the auto-revive toggle.
    /// </summary>
    public class BattlePlayerInfo : MonoBehaviour
    {
        public static BattlePlayerInfo Instance = null;

        public UISprite hpBar;
        public UILabel Precent;
        public UILabel damage;
        public UIToggle autoRevive;

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// hp is the share of health left, from 0 to 1.
        /// </summary>
        public void SetHp(float hp)
        {
            hpBar.fillAmount = hp;
        }

        public void SetDamage(string text)
        {
            damage.text = text;
        }
    }
}
