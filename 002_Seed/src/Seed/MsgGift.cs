using System;
using System.Collections;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of gifts: treasure draws, gift info and targets, activity integral.
    /// </summary>
    public class MsgGift
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Gift_ActivityIntegralReply, OnActivityIntegralReply);
            NetClient.Instance.Register(Cmd.Gift_FindLuckyReply, OnFindLuckyReply);
            NetClient.Instance.Register(Cmd.Gift_ReceiveLuckyReply, OnReceiveLuckyReply);
        }

        /// <summary>
        /// The treasure draws: the equipment draw, and the pet draws paid with resources or diamonds.
        /// </summary>
        public enum OpenTreasureTypeE
        {
            Normal = 1,
            PetCostRes = 2,
            PetCostDiamond = 3,
        }

        /// <summary>
        /// Set by the treasure frames while open; called with each ActivityIntegralResponse.
        /// </summary>
        public static Action<gift.ActivityIntegralResponse> onActivityIntegralResponse;

        /// <summary>
        /// Asks for the points and leaderboard of one integral type; the reply goes to onActivityIntegralResponse.
        /// </summary>
        public static void SendActivityIntegral(gift.IntegralType type)
        {
            NetClient.Instance.Send(Cmd.Gift_ActivityIntegral, new gift.ActivityIntegralRequest() { type = type });
        }

        /// <summary>
        /// Asks for the lucky cat.
        /// </summary>
        public static void SendCatShow()
        {
            NetClient.Instance.Send(Cmd.Gift_CatShow, new core.Empty());
        }

        /// <summary>
        /// Asks for the gift info.
        /// </summary>
        public static void SendFindInfo()
        {
            NetClient.Instance.Send(Cmd.Gift_FindInfo, new core.Empty());
        }

        /// <summary>
        /// Asks for the state of a treasure draw.
        /// </summary>
        public static void SendFindLucky(OpenTreasureTypeE type)
        {
            NetClient.Instance.Send(Cmd.Gift_FindLucky, new gift.FindLuckyRequest() { type = type });
        }

        /// <summary>
        /// Draws once, or ten times.
        /// </summary>
        public static void SendReceiveLucky(OpenTreasureTypeE type, bool ten)
        {
            NetClient.Instance.Send(Cmd.Gift_ReceiveLucky, new gift.ReceiveLuckyRequest() { type = type, ten = ten });
        }

        /// <summary>
        /// Asks for the target rewards.
        /// </summary>
        public static void SendTargetList()
        {
            NetClient.Instance.Send(Cmd.Gift_TargetList, new core.Empty());
        }

        /// <summary>
        /// The state of a draw: the chest frame (the main city's button asks) or the pet summon frame
        /// (the pet window's summon tab asks for both pet draws) is opened, then told the draw's free
        /// time and the draws left until the guaranteed reward.
        /// </summary>
        private static void OnFindLuckyReply(byte[] body)
        {
            gift.FindLuckyResponse msg = NetClient.Parse<gift.FindLuckyResponse>(body);
            if (msg.type == OpenTreasureTypeE.Normal)
            {
                if (OpenTreasureFrame.Instance == null)
                {
                    OpenTreasureFrame.Register();
                    App.game.guiMgr.ShowFrame("OpenTreasure");
                }
                OpenTreasureFrame.Instance.RemainTime = msg.remain_time;
                OpenTreasureFrame.Instance.NeedRefreshTime = 0;
                OpenTreasureFrame.Instance.remainLuckTime = msg.luck_time;
                OpenTreasureFrame.Instance.ResponseFindLucky(msg.remain_time <= 0);
                return;
            }
            if (PetOpenTreasureFrame.Instance == null)
            {
                PetOpenTreasureFrame.Register();
                App.game.guiMgr.ShowFrame(UIName.PetOpenTreasure, false);
            }
            if (msg.type == OpenTreasureTypeE.PetCostRes)
            {
                PetOpenTreasureFrame.Instance.RemainTimeRes = msg.remain_time;
                PetOpenTreasureFrame.Instance.NeedRefreshTimeRes = 0;
                PetOpenTreasureFrame.Instance.RemainLuckTimeRes = msg.luck_time;
            }
            else
            {
                PetOpenTreasureFrame.Instance.RemainTimeDia = msg.remain_time;
                PetOpenTreasureFrame.Instance.NeedRefreshTimeDia = 0;
                PetOpenTreasureFrame.Instance.RemainLuckTimeDia = msg.luck_time;
            }
            PetOpenTreasureFrame.Instance.ResponseFindLucky(msg.type);
        }

        /// <summary>
        /// What a draw gave: shown by the chest's prize reveal (opened on the first draw) or by the
        /// pet summon frame, which opens its own reveal. A reply for a frame no longer open is
        /// dropped.
        /// </summary>
        private static void OnReceiveLuckyReply(byte[] body)
        {
            gift.ReceiveLuckyResponse msg = NetClient.Parse<gift.ReceiveLuckyResponse>(body);
            int count = msg.items.Count;
            lib.ItemType[] itemTypes = new lib.ItemType[count];
            int[] items = new int[count];
            int[] itemNums = new int[count];
            for (int i = 0; i < count; i++)
            {
                itemTypes[i] = (lib.ItemType)msg.items[i].item_type;
                items[i] = msg.items[i].item_id;
                itemNums[i] = msg.items[i].item_num;
            }
            if (msg.type == OpenTreasureTypeE.Normal)
            {
                if (OpenTreasureFrame.Instance == null)
                {
                    return;
                }
                OpenTreasureFrame.Instance.RemainTime = msg.remain_time;
                if (OpenTreasureEffectFrame.Instance != null)
                {
                    OpenTreasureEffectFrame.Instance.ResponseFindLucky(itemTypes, items, itemNums);
                    return;
                }
                // The reveal hides itself when its frame starts, and guiMgr starts a frame on the
                // update after the replies of that frame: the prize is put in once it has started.
                OpenTreasureEffectFrame.Register(true);
                OpenTreasureEffect.Instance.StartCoroutine(RevealAfterStart(itemTypes, items, itemNums));
                return;
            }
            if (PetOpenTreasureFrame.Instance == null)
            {
                return;
            }
            if (msg.type == OpenTreasureTypeE.PetCostRes)
            {
                PetOpenTreasureFrame.Instance.RemainTimeRes = msg.remain_time;
            }
            else
            {
                PetOpenTreasureFrame.Instance.RemainTimeDia = msg.remain_time;
            }
            PetOpenTreasureFrame.Instance.ResponseReceiveLucky(msg.type, itemTypes, items, itemNums);
        }

        private static IEnumerator RevealAfterStart(lib.ItemType[] itemTypes, int[] items, int[] itemNums)
        {
            yield return null;
            if (OpenTreasureEffectFrame.Instance != null)
            {
                OpenTreasureEffectFrame.Instance.ResponseFindLucky(itemTypes, items, itemNums);
            }
        }

        private static void OnActivityIntegralReply(byte[] body)
        {
            gift.ActivityIntegralResponse msg = NetClient.Parse<gift.ActivityIntegralResponse>(body);
            if (onActivityIntegralResponse != null)
            {
                onActivityIntegralResponse(msg);
            }
        }
    }
}
