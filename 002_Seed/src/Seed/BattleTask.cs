using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The battle task panel: the goal line and the lines of the second and third star.
    /// </summary>
    public class BattleTask : MonoBehaviour
    {
        public static BattleTask Instance = null;

        public UILabel baseLab;
        public UILabel star2Lab;
        public UILabel star3Lab;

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
