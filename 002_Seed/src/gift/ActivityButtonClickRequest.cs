using ProtoBuf;

namespace gift
{
    /// <summary>
    /// MsgRechargeActivity.SendActivityButtonClick: the button of one reward tier was pressed.
    /// </summary>
    [ProtoContract]
    public class ActivityButtonClickRequest
    {
        [ProtoMember(1)]
        public ActivitySubject subject;
        [ProtoMember(2)]
        public int reward_id;
    }
}
