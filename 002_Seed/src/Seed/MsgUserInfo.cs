using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the player's fashions and worn items.
    /// </summary>
    public class MsgUserInfo
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            // No reply handled yet: the handlers that open frames register here.
        }

        /// <summary>
        /// Buys a fashion for the chosen time.
        /// </summary>
        public static void BuyFashion(int fashionId, int dayState)
        {
            NetClient.Instance.Send(Cmd.UserInfo_BuyFashion, new proto.userinfo.BuyFashionRequest() { fashion_id = fashionId, day_state = dayState });
        }

        /// <summary>
        /// Extends a fashion's time.
        /// </summary>
        public static void FashionExtendTime(int fashionId, int dayState)
        {
            NetClient.Instance.Send(Cmd.UserInfo_FashionExtendTime, new proto.userinfo.FashionExtendTimeRequest() { fashion_id = fashionId, day_state = dayState });
        }

        /// <summary>
        /// Asks for the fashions the player owns.
        /// </summary>
        public static void FindPackageFashion()
        {
            NetClient.Instance.Send(Cmd.UserInfo_FindPackageFashion, new core.Empty());
        }

        /// <summary>
        /// Wears an item.
        /// </summary>
        public static void SendWear(int itemId)
        {
            NetClient.Instance.Send(Cmd.UserInfo_Wear, new proto.userinfo.WearRequest() { item_id = itemId });
        }

        /// <summary>
        /// Takes a fashion off.
        /// </summary>
        public static void UnWearFashion(int fashionId)
        {
            NetClient.Instance.Send(Cmd.UserInfo_UnWearFashion, new proto.userinfo.UnWearFashionRequest() { fashion_id = fashionId });
        }

        /// <summary>
        /// Wears a fashion.
        /// </summary>
        public static void WearFashion(int fashionId)
        {
            NetClient.Instance.Send(Cmd.UserInfo_WearFashion, new proto.userinfo.WearFashionRequest() { fashion_id = fashionId });
        }
    }
}
