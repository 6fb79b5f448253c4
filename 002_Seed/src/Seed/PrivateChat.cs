using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The private chat window; input holds the message being typed.
    /// </summary>
    public class PrivateChat : MonoBehaviour
    {
        public static PrivateChat Instance = null;

        public UIInput input;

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
