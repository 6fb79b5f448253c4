using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The battle clock: BattleTimer counts the seconds the battle has run, and usedTime is that in whole seconds.
    /// </summary>
    public class BattleTime : MonoBehaviour
    {
        public static BattleTime Instance = null;

        public float BattleTimer = 0f;

        public int usedTime
        {
            get { return (int)BattleTimer; }
        }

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

        void Update()
        {
            BattleTimer += Time.deltaTime;
        }
    }
}
