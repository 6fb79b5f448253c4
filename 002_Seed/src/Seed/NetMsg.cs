/*
 * Calls the static Register of twenty Msg classes, one after another, in alphabetical order.
 */
using System;

namespace Seed
{
    /// <summary>
    /// Registers the reply handlers of every Msg class with ClientNet; App.Start calls it once.
    /// </summary>
    public class NetMsg
    {
        /// <summary>
        /// Nothing here stops a second call, so calling it twice runs every Register twice. A Msg
        /// class not listed here has no Register call from this method.
        /// </summary>
        public static void RegisterAll()
        {
            MsgActivities.Register();
            MsgBoss.Register();
            MsgDig.Register();
            MsgEquipment.Register();
            MsgGift.Register();
            MsgGodTree.Register();
            MsgGuildBattle.Register();
            MsgHomeland.Register();
            MsgPass.Register();
            MsgPayment.Register();
            MsgPet.Register();
            MsgPlayer.Register();
            MsgProfile.Register();
            MsgPVE.Register();
            MsgPVP.Register();
            MsgRechargeActivity.Register();
            MsgRoleTitle.Register();
            MsgSamsara.Register();
            MsgScene.Register();
            MsgUserInfo.Register();
        }
    }
}
