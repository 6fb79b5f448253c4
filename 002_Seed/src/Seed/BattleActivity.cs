using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The battle activity list; the model inside it is placed again after the list has moved.
    /// </summary>
    public class BattleActivity : MonoBehaviour
    {
        public static BattleActivity Instance = null;

        public UIPanelController uiPanelController;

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
