using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The battle clock: BattleTimer counts down the seconds the battle has left, shown in time,
    /// and usedTime is the whole seconds used of the limit.
    /// </summary>
    public class BattleTime : MonoBehaviour
    {
        public static BattleTime Instance = null;

        public UILabel time;
        public float BattleTimer = 0f;
        private float limit = 0f;

        public int usedTime
        {
            get { return (int)(limit - BattleTimer); }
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

        /// <summary>
        /// Starts the countdown from the battle's time limit in seconds.
        /// </summary>
        public void SetTime(float seconds)
        {
            limit = seconds;
            BattleTimer = seconds;
        }

        void Update()
        {
            BattleTimer -= Time.deltaTime;
            if (BattleTimer < 0)
            {
                BattleTimer = 0;
            }
            time.text = CommonTools.FormatTime((int)BattleTimer);
        }
    }
}
