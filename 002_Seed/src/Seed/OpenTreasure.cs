using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The treasure draw screen: the draw page with its prices, free draw and remaining draws, the
    /// preview page, the effect area, the spirit count and the activity banner. Parts are shown
    /// and hidden by scale.
    /// </summary>
    public class OpenTreasure : MonoBehaviour
    {
        public static OpenTreasure Instance = null;

        public Transform treasureTran;
        public Transform previewTran;
        public Transform costOneTran;
        public Transform costFreeTran;
        public Transform TreasureEffectTran;
        public Transform transActivity;

        public UILabel OneCoinLab;
        public UILabel TenCoinLab;
        public UILabel TreasureTitleLab;
        public UILabel TreasureFreeTimeLab;
        public UILabel PreviewTitleLab;
        public UILabel lblSpirit;
        public UILabel lblActivityDeadline;
        public DynamicTexture spiritIcon;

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

        /// <summary>
        /// True shows the draw page, false the preview page.
        /// </summary>
        public void SetIsTreasure(bool isTreasure)
        {
            treasureTran.localScale = isTreasure ? Vector3.one : Vector3.zero;
            previewTran.localScale = isTreasure ? Vector3.zero : Vector3.one;
        }

        /// <summary>
        /// A free draw swaps the single draw's price for the free button.
        /// </summary>
        public void SetIsFree(bool isFree)
        {
            costOneTran.localScale = isFree ? Vector3.zero : Vector3.one;
            costFreeTran.localScale = isFree ? Vector3.one : Vector3.zero;
        }
    }
}
