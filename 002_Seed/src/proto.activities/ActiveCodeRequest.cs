using ProtoBuf;

namespace proto.activities
{
    /// <summary>
    /// MsgActivities.SendActiveCode: redeems an active (gift) code.
    /// </summary>
    [ProtoContract]
    public class ActiveCodeRequest
    {
        [ProtoMember(1)]
        public string code;
    }
}
