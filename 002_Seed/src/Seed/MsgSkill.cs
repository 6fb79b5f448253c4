using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of skills.
    /// </summary>
    public class MsgSkill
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
        /// Asks for the player's skills.
        /// </summary>
        public static void SendSkillList()
        {
            NetClient.Instance.Send(Cmd.Skill_SkillList, new core.Empty());
        }
    }
}
