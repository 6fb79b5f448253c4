using ProtoBuf;

namespace gift
{
    /// <summary>
    /// MsgRechargeActivity.SendActivityBannerClick: the banner button of an event was pressed.
    /// </summary>
    [ProtoContract]
    public class ActivityBannerClickRequest
    {
        [ProtoMember(1)]
        public ActivitySubject subject;
    }
}
