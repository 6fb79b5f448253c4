using System;

namespace Seed
{
    /// <summary>
    /// Registers the reply handlers of every Msg class with ClientNet; App.Start calls it once.
    /// </summary>
    public class NetMsg
    {
        public static void RegisterAll()
        {
            MsgAccount.Register();
            MsgActivities.Register();
            MsgBoss.Register();
            MsgCard.Register();
            MsgConstellation.Register();
            MsgDig.Register();
            MsgEquipment.Register();
            MsgExceedLimit.Register();
            MsgFriends.Register();
            MsgGift.Register();
            MsgGodTree.Register();
            MsgGuild.Register();
            MsgGuildBattle.Register();
            MsgHomeland.Register();
            MsgMail.Register();
            MsgMyGuild.Register();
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
            MsgShop.Register();
            MsgSkill.Register();
            MsgTournament.Register();
            MsgUserInfo.Register();
            MsgWanted.Register();
            MsgWeapon.Register();
        }
    }
}
