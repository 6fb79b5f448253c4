using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Marks a model's collider with the server id of the actor it belongs to, so a tap on it
    /// finds the actor.
    /// </summary>
    public class ActorCollider : MonoBehaviour
    {
        public int server_id;
    }
}
