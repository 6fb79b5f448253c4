using ProtoBuf;

namespace gift
{
    /// <summary>
    /// MsgRechargeActivity.SendActivityShow: asks for the event tabs; subject names the tab to show,
    /// or is null for the server's choice.
    /// </summary>
    [ProtoContract]
    public class ActivityShowRequest
    {
        [ProtoMember(1)]
        public ActivitySubject subject;
    }
}
