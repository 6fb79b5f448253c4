using ProtoBuf;

namespace proto.shop
{
    /// <summary>
    /// MsgShop.SendFindShopLab: asks for the goods of one shop and tab.
    /// </summary>
    [ProtoContract]
    public class FindShopLabRequest
    {
        [ProtoMember(1)]
        public Seed.MsgShop.ShopType shop_type;
        [ProtoMember(2)]
        public Seed.MsgShop.ShopTagType tag_type;
    }
}
