using System;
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
