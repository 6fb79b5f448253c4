using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pet skill unlock window; CostIcon is the item the unlock costs.
    /// </summary>
    public class PetSkillOpen : MonoBehaviour
    {
        public static PetSkillOpen Instance = null;

        public DynamicTexture CostIcon;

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
