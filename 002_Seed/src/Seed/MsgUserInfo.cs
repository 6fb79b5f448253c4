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
            NetClient.Instance.Register(Cmd.UserInfo_WearReply, OnWearReply);
            NetClient.Instance.Register(Cmd.UserInfo_ItemSync, OnItemSync);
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

        /// <summary>
        /// An item is worn: the bag, when open, takes it as the slot's item, and a wear from the main
        /// city's tip is written to the worn slots.
        /// </summary>
        private static void OnWearReply(byte[] body)
        {
            proto.userinfo.WearResponse msg = NetClient.Parse<proto.userinfo.WearResponse>(body);
            if (BagFrame.Instance != null)
            {
                s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(msg.item_id);
                ModulBagMgr.Instance.SetItemIdByType(itemInfo.bigtype, itemInfo.smalltype, msg.item_id);
            }
            BagMgr.Instance.UpdateEquip();
            BagMgr.Instance.bEquipTip = false;
        }

        /// <summary>
        /// The bag changed: each item goes to the bag (which tells its listeners and shows the gain),
        /// then each gained item is checked for a better piece of equipment to suggest.
        /// </summary>
        private static void OnItemSync(byte[] body)
        {
            proto.userinfo.ItemSync msg = NetClient.Parse<proto.userinfo.ItemSync>(body);
            Debuger.Log("item sync, source " + msg.source);
            for (int i = 0; i < msg.items.Count; i++)
            {
                BagMgr.Instance.AddItem(msg.items[i].item_id, msg.items[i].num);
            }
            for (int i = 0; i < msg.items.Count; i++)
            {
                if (msg.items[i].num > 0)
                {
                    BagMgr.Instance.CompareRoleEquipById(msg.items[i].item_id);
                }
            }
        }
    }
}
