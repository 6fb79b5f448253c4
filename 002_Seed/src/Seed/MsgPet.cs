using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of pets.
    /// </summary>
    public class MsgPet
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
        /// Why the pet frame opens, so that it shows the right panel.
        /// </summary>
        public enum OpenPetTypeE
        {
            Null = 0,
            Normal = 1,
            Train = 2,
            Synthesise = 3,
            OpenTreasure = 4,
            PetBag = 5,
        }

        public static OpenPetTypeE openPetType = OpenPetTypeE.Null;

        /// <summary>
        /// Asks for the pets (0 for all).
        /// </summary>
        public static void SendFindPetInfo(int petId)
        {
            NetClient.Instance.Send(Cmd.Pet_FindPetInfo, new proto.pet.FindPetInfoRequest() { pet_id = petId });
        }

        /// <summary>
        /// Promotes a pet; useDiamond covers a shortfall of material with diamonds.
        /// </summary>
        public static void SendPromote(bool useDiamond, int petId)
        {
            NetClient.Instance.Send(Cmd.Pet_Promote, new proto.pet.PromoteRequest() { use_diamond = useDiamond, pet_id = petId });
        }

        /// <summary>
        /// Synthesises pet equipment.
        /// </summary>
        public static void SendSynthetizeEquip()
        {
            NetClient.Instance.Send(Cmd.Pet_SynthetizeEquip, new core.Empty());
        }
    }
}
