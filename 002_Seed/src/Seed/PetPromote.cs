using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pet promotion screen: the success rate, the material it costs and how many are owned,
    /// and the option to pay diamonds for the missing material (CheckUseCoin is its check mark,
    /// Coin the diamonds it takes), which is locked below its VIP level.
    /// </summary>
    public class PetPromote : MonoBehaviour
    {
        public static PetPromote Instance = null;

        public UILabel successRateLab;
        public DynamicTexture CostIcon;
        public UILabel CostNumLab;
        public UISprite CheckUseCoin;
        public UILabel Coin;
        public Transform useCoinTran;
        public Transform lockTran;
        public UILabel vipLab;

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

        public void SetSuccessRate(int rate)
        {
            successRateLab.text = rate.ToString() + "%";
        }

        /// <summary>
        /// Without the privilege the diamond option is replaced by the lock showing the VIP level
        /// that opens it.
        /// </summary>
        public void SetPrivileged(bool privileged, string vip)
        {
            useCoinTran.localScale = privileged ? Vector3.one : Vector3.zero;
            lockTran.localScale = privileged ? Vector3.zero : Vector3.one;
            vipLab.text = vip;
        }
    }
}
