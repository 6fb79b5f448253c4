using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The equipment devour screen with its two scrolling lists, the tags and the material items.
    /// </summary>
    public class EquipmentDevour : MonoBehaviour
    {
        public static EquipmentDevour Instance = null;

        public UIPanelController equTagPanelCol;
        public UIPanelController resItemPanelCol;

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
