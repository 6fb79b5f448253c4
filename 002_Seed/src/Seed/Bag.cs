using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The bag screen; its tabs are the item kinds.
    /// </summary>
    public class Bag : MonoBehaviour
    {
        public static Bag Instance = null;

        public UITapGroup tapGroup;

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
