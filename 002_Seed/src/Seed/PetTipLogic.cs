using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The tip that points the player to the pet screen, removed once the player has looked.
    /// </summary>
    public class PetTipLogic : MonoBehaviour
    {
        public static PetTipLogic Instance = null;

        public GameObject tip;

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

        public void RemoveTip()
        {
            tip.SetActive(false);
        }
    }
}
