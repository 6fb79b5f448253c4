using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The guild battle reward screen. Step 0 waits for the first confirm, which plays the reward display and moves to step 1.
    /// </summary>
    public class GuildOnlineReward : MonoBehaviour
    {
        public static GuildOnlineReward Instance = null;

        public int Step = 0;
        public GameObject reward;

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

        public void Play()
        {
            reward.SetActive(true);
            Step = 1;
        }
    }
}
