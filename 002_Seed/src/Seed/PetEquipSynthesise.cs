using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pet equipment synthesis screen: the material slots, the list of pieces to choose from,
    /// the cost and the player's coins and diamonds. Until a piece is picked the pick hint shows
    /// in place of the synthesise button.
    /// </summary>
    public class PetEquipSynthesise : MonoBehaviour
    {
        public static PetEquipSynthesise Instance = null;

        public PetSynthResItem[] petSynthItems;
        public PetSynthResItemsControl petSynthResItemsControl;
        public Transform pickTran;
        public Transform synthTran;
        public UILabel coinlabel;
        public UILabel diamondlabel;
        public UILabel costCoinlabel;

        public string Coinlabel
        {
            set { coinlabel.text = value; }
        }

        public string Diamondlabel
        {
            set { diamondlabel.text = value; }
        }

        public string CostCoinlabel
        {
            set { costCoinlabel.text = value; }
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

        public void SetPick(bool picked)
        {
            pickTran.localScale = picked ? Vector3.zero : Vector3.one;
            synthTran.localScale = picked ? Vector3.one : Vector3.zero;
        }

        /// <summary>
        /// An empty icon clears the slot.
        /// </summary>
        public void SetSynthItem(int index, string icon, string bg)
        {
            petSynthItems[index].SetIcon(icon);
            petSynthItems[index].SetIconBg(bg);
        }
    }
}
