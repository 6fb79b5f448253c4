/*
 * Numeric property ids: the nested PlayerAttribute enum names them 1 to 16 without gaps. A value
 * outside that range still casts, but it has no name.
 */
namespace Seed
{
    /// <summary>
    /// Property ids shared by the server's attribute lists and s_common_properties_info.
    /// </summary>
    public class PropertiesType
    {
        public enum PlayerAttribute
        {
            PLAYER_ATTR_HP = 1,
            PLAYER_ATTR_MP = 2,
            PLAYER_ATTR_GROSSDAMAGE = 3,
            PLAYER_ATTR_ARMOUR = 4,
            PLAYER_ATTR_MOVESPEED = 5,
            PLAYER_ATTR_LIFESTEAL = 6,
            PLAYER_ATTR_CRITICALCHANCE = 7,
            /// <summary>
            /// Same value as PropE.criticalDamage, so the two enums convert to each other through
            /// int.
            /// </summary>
            PLAYER_ATTR_CRITICALDMG = 8,
            PLAYER_ATTR_HIT = 9,
            PLAYER_ATTR_DODGE = 10,
            PLAYER_ATTR_CRITICAL = 11,
            PLAYER_ATTR_TOUGHNESS = 12,
            PLAYER_ATTR_BLOCK_CHANCE = 13,
            PLAYER_ATTR_SPELL_IMMUNITY = 14,
            PLAYER_ATTR_RISK = 15,
            PALYER_ATTR_SPCRIT = 16,
        }
    }
}
