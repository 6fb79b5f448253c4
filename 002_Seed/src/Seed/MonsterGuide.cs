using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Guides the player to the monsters of the samsara tower: the guide arrow is shown while a
    /// guided monster is still alive.
    /// </summary>
    public class MonsterGuide : MonoBehaviour
    {
        public static MonsterGuide Instance = null;

        public GameObject arrow;

        private List<GameObject> monsters = new List<GameObject>();

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void AddMonsterGuide(GameObject monster)
        {
            monsters.Add(monster);
        }

        void Update()
        {
            // A destroyed monster compares equal to null and drops out of the guide.
            monsters.RemoveAll(m => m == null);
            arrow.SetActive(monsters.Count > 0);
        }
    }
}
