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
            NetClient.Instance.Register(Cmd.UserInfo_FindPackageFashionReply, OnFindPackageFashionReply);
            NetClient.Instance.Register(Cmd.UserInfo_BuyFashionReply, OnBuyFashionReply);
            NetClient.Instance.Register(Cmd.UserInfo_FashionExtendTimeReply, OnFashionExtendTimeReply);
            NetClient.Instance.Register(Cmd.UserInfo_WearFashionReply, OnWearFashionReply);
            NetClient.Instance.Register(Cmd.UserInfo_UnWearFashionReply, OnUnWearFashionReply);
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

        /// <summary>
        /// The fashions the player has: each is kept in FashionMgr with its state and time left,
        /// then the open profile builds its fashion lists once.
        /// </summary>
        private static void OnFindPackageFashionReply(byte[] body)
        {
            proto.userinfo.FindPackageFashionResponse msg = NetClient.Parse<proto.userinfo.FindPackageFashionResponse>(body);
            for (int i = 0; i < msg.list.Count; i++)
            {
                FashionInfo info = FashionMgr.Instance.GetFashionById(msg.list[i].fashion_id);
                if (info == null)
                {
                    info = new FashionInfo();
                    info.fashionid = msg.list[i].fashion_id;
                    FashionMgr.Instance.AddFashion(info);
                }
                info.state = msg.list[i].state;
                info.leave_time = msg.list[i].leave_time;
            }
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.bFashion = true;
                ProfileFrame.Instance.UpdateFashions();
            }
        }

        /// <summary>
        /// The fashion bought (FashionMgr.CurFashionID) is owned for the time chosen; its row goes
        /// back from the time choice to the fashion.
        /// </summary>
        private static void OnBuyFashionReply(byte[] body)
        {
            FashionInfo info = FashionMgr.Instance.GetFashionById(FashionMgr.Instance.CurFashionID);
            if (info == null)
            {
                return;
            }
            if (info.leave_time < 0)
            {
                info.leave_time = 0;
            }
            info.state = 1;
            info.uistate = 0;
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.UpdateTime(info);
                ProfileFrame.Instance.UpdateFashionState(info);
                ProfileFrame.Instance.UpdateFashionUIState(info);
            }
        }

        /// <summary>
        /// The fashion renewed (FashionMgr.CurFashionID) is owned again, for the time chosen more.
        /// </summary>
        private static void OnFashionExtendTimeReply(byte[] body)
        {
            FashionInfo info = FashionMgr.Instance.GetFashionById(FashionMgr.Instance.CurFashionID);
            if (info == null)
            {
                return;
            }
            if (info.state == 0)
            {
                info.state = 1;
            }
            info.uistate = 0;
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.UpdateTime(info);
                ProfileFrame.Instance.UpdateFashionState(info);
                ProfileFrame.Instance.UpdateFashionUIState(info);
            }
        }

        /// <summary>
        /// The fashion (FashionMgr.CurFashionID) is worn in place of the one of its kind worn
        /// before (1 weapon, 2 costume).
        /// </summary>
        private static void OnWearFashionReply(byte[] body)
        {
            FashionInfo info = FashionMgr.Instance.GetFashionById(FashionMgr.Instance.CurFashionID);
            if (info == null)
            {
                return;
            }
            int worn = info.type == 1 ? App.game.localUserData.fashionWeapon : App.game.localUserData.fashionChest;
            FashionInfo old = FashionMgr.Instance.GetFashionById(worn);
            if (old != null && old != info)
            {
                old.state = 1;
                if (ProfileFrame.Instance != null)
                {
                    ProfileFrame.Instance.UpdateFashionState(old);
                }
            }
            info.state = 2;
            if (info.type == 1)
            {
                App.game.localUserData.fashionWeapon = info.fashionid;
            }
            else
            {
                App.game.localUserData.fashionChest = info.fashionid;
            }
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.UpdateFashionState(info);
            }
        }

        /// <summary>
        /// The fashion (FashionMgr.CurFashionID) is taken off and stays owned.
        /// </summary>
        private static void OnUnWearFashionReply(byte[] body)
        {
            FashionInfo info = FashionMgr.Instance.GetFashionById(FashionMgr.Instance.CurFashionID);
            if (info == null)
            {
                return;
            }
            info.state = 1;
            if (info.type == 1)
            {
                App.game.localUserData.fashionWeapon = -1;
            }
            else
            {
                App.game.localUserData.fashionChest = -1;
            }
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.UpdateFashionState(info);
            }
        }
    }
}
