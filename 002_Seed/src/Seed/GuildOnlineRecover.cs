using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The guild battle recover countdown: the seconds left as text and as a shrinking ring.
    /// </summary>
    public class GuildOnlineRecover : MonoBehaviour
    {
        public static GuildOnlineRecover Instance = null;

        public UILabel Label_Countdown;
        public UISprite Sprite_Countdown;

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
    }
}
