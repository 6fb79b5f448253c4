using ProtoBuf;

namespace gift
{
    /// <summary>
    /// MsgGift.SendActivityIntegral: asks for the points and leaderboard of one integral type.
    /// </summary>
    [ProtoContract]
    public class ActivityIntegralRequest
    {
        [ProtoMember(1)]
        public IntegralType type;
    }
}
