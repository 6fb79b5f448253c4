using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of shops.
    /// </summary>
    public class MsgShop
    {
        /// <summary>
        /// The shops.
        /// </summary>
        public enum ShopType
        {
            BASE = 1,
            EXCHANGE_EQUIPMENT = 2,
            EXCHANGE_PET = 3,
            HOME_SEED = 4,
        }

        /// <summary>
        /// The tab of a shop.
        /// </summary>
        public enum ShopTagType
        {
            other = 0,
        }

        /// <summary>
        /// Asks for the goods of one shop and tab.
        /// </summary>
        public static void SendFindShopLab(ShopType shopType, ShopTagType tagType)
        {
            NetClient.Instance.Send(Cmd.Shop_FindShopLab, new proto.shop.FindShopLabRequest() { shop_type = shopType, tag_type = tagType });
        }

        /// <summary>
        /// Asks for the store list.
        /// </summary>
        public static void SendKakaoStoreList()
        {
            NetClient.Instance.Send(Cmd.Shop_KakaoStoreList, new core.Empty());
        }
    }
}
