using ProtoBuf;

namespace proto.pass
{
    /// <summary>
    /// Reply to MsgPass.SendChallenge: the pass (s_pass_info id) the player enters.
    /// </summary>
    [ProtoContract]
    public class ChallengeResponse
    {
        [ProtoMember(1)]
        public int pass_id;
    }
}
