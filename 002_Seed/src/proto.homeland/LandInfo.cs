using ProtoBuf;

namespace proto.homeland
{
    /// <summary>
    /// One plot of a homeland (HomePageResponse.lands): its need (HomelandFrame.LandStatus), the
    /// seed on it and when it was planted (seconds since 1970).
    /// </summary>
    [ProtoContract]
    public class LandInfo
    {
        [ProtoMember(1)]
        public int land_id;
        [ProtoMember(2)]
        public int status;
        [ProtoMember(3)]
        public int seed_id;
        [ProtoMember(4)]
        public int seed_at;
    }
}
