/*
 * One static dictionary holds all entries, so they persist across scenes until DestroyAllPlayers
 * clears them.
 */
using System;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// The players and monsters in the scene by server id.
    /// </summary>
    public class ObjectContainer
    {
        private static Dictionary<int, PlayerObject> players = new Dictionary<int, PlayerObject>();

        public static void AddPlayerObject(int id, PlayerObject obj)
        {
            // An existing id is overwritten without destroying the old object's model.
            players[id] = obj;
        }

        public static PlayerObject GetPlayerObject(int id)
        {
            PlayerObject obj;
            // An unknown id leaves obj null, so callers get null instead of an exception.
            players.TryGetValue(id, out obj);
            return obj;
        }

        internal static void RemovePlayerObject(int id)
        {
            players.Remove(id);
        }

        public static void DestroyAllPlayers()
        {
            foreach (PlayerObject obj in players.Values)
            {
                // Each model is destroyed before Clear; entries with no model are just dropped.
                if (obj.model != null)
                {
                    obj.model.DestroyModel();
                }
            }
            players.Clear();
        }
    }
}
