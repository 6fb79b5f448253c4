using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The world boss result: the rank shown in obj with its animation, a description, and up to
    /// four reward slots.
    /// </summary>
    public class BossBattle : MonoBehaviour
    {
        public static BossBattle instance = null;

        public GameObject obj;
        public Animation rankAnim;
        public UILabel value;
        public UILabel desc;
        public BossBattleItem[] items;

        void Awake()
        {
            instance = this;
        }

        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        public void Play()
        {
            rankAnim.Play();
        }

        /// <summary>
        /// Hides every reward slot; AddItem shows them again one by one.
        /// </summary>
        public void ResetItems()
        {
            for (int i = 0; i < items.Length; i++)
            {
                items[i].gameObject.SetActive(false);
            }
        }

        public BossBattleItem GetItemByIndex(int index)
        {
            return items[index];
        }
    }
}
