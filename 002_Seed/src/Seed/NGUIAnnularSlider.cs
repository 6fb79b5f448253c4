using UnityEngine;

namespace Seed
{
    /// <summary>
    /// A ring that shows a value from 0 to 1 as the filled arc of its radially filled sprite.
    /// </summary>
    public class NGUIAnnularSlider : MonoBehaviour
    {
        public UISprite ring;

        private float value = 0f;

        public float currentvalue
        {
            get { return value; }
            set
            {
                this.value = value < 0f ? 0f : (value > 1f ? 1f : value);
                ring.fillAmount = this.value;
            }
        }
    }
}
