/*
 * Screen component whose live copy is reached through Instance; UpdateIllustration writes the
 * given text into its illustration label.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The guild totem screen with its illustration text.
    /// </summary>
    public class GuildTotemView : MonoBehaviour
    {
        public static GuildTotemView Instance = null;

        public UILabel illustration;

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            // Only the copy Instance still points to clears it, so a newer copy's reference
            // survives.
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void UpdateIllustration(string text)
        {
            illustration.text = text;
        }
    }
}
