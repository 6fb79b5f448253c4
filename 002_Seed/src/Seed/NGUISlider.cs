using UnityEngine;

namespace Seed
{
    /// <summary>
    /// A bar that shows a value from 0 to 1 as the filled part of its foreground sprite.
    /// </summary>
    public class NGUISlider : MonoBehaviour
    {
        public UISprite foreground;

        private float value = 0f;

        public float currentvalue
        {
            get { return value; }
            set
            {
                this.value = value < 0f ? 0f : (value > 1f ? 1f : value);
                foreground.fillAmount = this.value;
            }
        }
    }
}
