using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The battle result screen: won or lost, the stars earned against the three goals, and the
    /// gifts. Each gift slot shows its gift in its children bg, icon, name, num, chip (a fragment)
    /// and extra (the extra gift), and its button tag is "itemId,index,itemType".
    /// </summary>
    public class BattleAccounts : MonoBehaviour
    {
        /// <summary>
        /// One gift won in the battle.
        /// </summary>
        public class WinGift
        {
            public int itemId;
            public int itemType;
            public string itemName;
            public string iconName;
            public string bgName;
            public int numb;
            public bool fragmentFlag;
            public bool extra;
        }

        public static BattleAccounts Instance = null;

        public GameObject winObj;
        public GameObject loseObj;
        public UISprite[] stars;
        public UILabel[] targetLabs;
        public Transform mineTimeObj;
        public Transform targetTimeObj;
        public Transform[] giftObjList;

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
        /// Slots past the last gift are hidden; gifts past the last slot are not shown.
        /// </summary>
        public void Init(List<WinGift> gifts, bool isWin, int star, string target0, string target1, string target2)
        {
            winObj.SetActive(isWin);
            loseObj.SetActive(!isWin);
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].enabled = i < star;
            }
            string[] targets = new string[] { target0, target1, target2 };
            for (int i = 0; i < targetLabs.Length && i < targets.Length; i++)
            {
                targetLabs[i].text = targets[i];
            }
            for (int i = 0; i < giftObjList.Length; i++)
            {
                Transform slot = giftObjList[i];
                if (i >= gifts.Count)
                {
                    slot.gameObject.SetActive(false);
                    continue;
                }
                WinGift gift = gifts[i];
                slot.gameObject.SetActive(true);
                slot.FindChild("bg").GetComponent<UISprite>().spriteName = gift.bgName;
                slot.FindChild("icon").GetComponent<DynamicTexture>().SetTexture(gift.iconName);
                slot.FindChild("name").GetComponent<UILabel>().text = gift.itemName;
                slot.FindChild("num").GetComponent<UILabel>().text = gift.numb.ToString();
                slot.FindChild("chip").gameObject.SetActive(gift.fragmentFlag);
                slot.FindChild("extra").gameObject.SetActive(gift.extra);
                slot.GetComponent<NGUIButtonEvent>().Tag = gift.itemId + "," + i + "," + gift.itemType;
            }
        }
    }
}
