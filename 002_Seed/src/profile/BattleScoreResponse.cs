/*
 * Protobuf-net fills each integer by its tag, 1 to 6; a tag absent from the reply leaves that
 * field at 0.
 */
using ProtoBuf;

namespace profile
{
    /// <summary>
    /// Reply to MsgProfile.SendBattleScore: the player's battle records.
    /// </summary>
    [ProtoContract]
    public class BattleScoreResponse
    {
        [ProtoMember(1)]
        public int arrested_rating;
        /// <summary>
        /// No win rate or total is sent; work either out from this count and pvp_win_times.
        /// </summary>
        [ProtoMember(2)]
        public int pvp_lose_times;
        [ProtoMember(3)]
        public int pvp_win_times;
        [ProtoMember(4)]
        public int single_pve_stars;
        [ProtoMember(5)]
        public int end_battle_tallest;
        [ProtoMember(6)]
        public int tower_tallest;
    }
}
