using System;

namespace Seed
{
    /// <summary>
    /// Makes and removes the monsters that the server puts in the scene.
    /// </summary>
    public class ObjectFact
    {
        /// <summary>
        /// The monster's model is named by its npc id.
        /// </summary>
        public static PlayerObject CreateMonsters(long netId, int npcId)
        {
            Model model = ModelFact.CreateSingleModel(npcId.ToString());
            PlayerObject obj = new PlayerObject((int)netId, npcId, 2, model);
            ObjectContainer.AddPlayerObject((int)netId, obj);
            return obj;
        }

        public static void DeleteMonsterObject(int netId)
        {
            PlayerObject obj = ObjectContainer.GetPlayerObject(netId);
            if (obj == null)
            {
                return;
            }
            if (obj.model != null)
            {
                obj.model.DestroyModel();
            }
            ObjectContainer.RemovePlayerObject(netId);
        }
    }
}
