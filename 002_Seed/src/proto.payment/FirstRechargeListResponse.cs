using System.Collections.Generic;
using ProtoBuf;

namespace proto.payment
{
    /// <summary>
    /// The reply to MsgPayment.RequestFirstRechargeList: the s_recharge_info ids whose first
    /// recharge is made, and the player's vip experience.
    /// </summary>
    [ProtoContract]
    public class FirstRechargeListResponse
    {
        [ProtoMember(1)]
        public List<int> first_recharge = new List<int>();
        [ProtoMember(2)]
        public int vip_exp;
    }
}
