using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The homeland message board; input holds the message being written.
    /// </summary>
    public class HomelandMessageBoard : MonoBehaviour
    {
        public static HomelandMessageBoard Instance = null;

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

        public string InputMessage()
        {
            return input.value;
        }
    }
}
