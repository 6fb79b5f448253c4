using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The battle name panel; Value shows the battle time.
    /// </summary>
    public class BattleName : MonoBehaviour
    {
        public static BattleName Instance = null;

        public UILabel Value;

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
