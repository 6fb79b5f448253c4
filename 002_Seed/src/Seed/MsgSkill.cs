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
        /// Asks for the player's skills.
        /// </summary>
        public static void SendSkillList()
        {
            NetClient.Instance.Send(Cmd.Skill_SkillList, new core.Empty());
        }
    }
}
