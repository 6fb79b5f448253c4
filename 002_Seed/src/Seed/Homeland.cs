using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The homeland screen: the owner's head, name, level and experience, the 16 plots (each with
    /// its land, operation, seed and plant pictures), the bag and my-home buttons, and the friend
    /// list. Friend rows are copies of friendItem laid downward offsetPos apart; each shows its
    /// friend in its children head, name, level, homelevel and status, and its button tag is the
    /// friend's role id.
    /// </summary>
    public class Homeland : MonoBehaviour
    {
        public static Homeland Instance = null;

        public Transform AncorLefTop;
        public Transform scrollview;

        public UISprite userHead;
        public UILabel userName;
        public UILabel userLevel;
        public UILabel userExp;
        public UISprite userExpBar;

        public UISprite[] landPics;
        public UISprite[] opPics;
        public DynamicTexture[] seedPics;
        public DynamicTexture[] vegetationPics;

        public GameObject bag;
        public GameObject myHome;

        public GameObject friendPanel;
        public GameObject friendItem;
        public int offsetPos = 80;

        private List<GameObject> friendItems = new List<GameObject>();

        void Awake()
        {
            Instance = this;
            // The template is hidden by scale so it stays available for copying.
            friendItem.transform.localScale = Vector3.zero;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void SetUserHead(string head)
        {
            userHead.spriteName = head;
        }

        public void SetUserName(string name)
        {
            userName.text = name;
        }

        public void SetUserLevel(int level)
        {
            userLevel.text = "Lv." + level.ToString();
        }

        public void SetUserExp(int exp, int maxExp)
        {
            userExp.text = exp.ToString() + "/" + maxExp.ToString();
            userExpBar.fillAmount = (float)exp / maxExp;
        }

        /// <summary>
        /// An empty name clears the picture.
        /// </summary>
        public void SetLandPic(int index, string pic)
        {
            landPics[index].spriteName = pic;
        }

        public void SetOpPic(int index, string pic)
        {
            opPics[index].spriteName = pic;
        }

        public void SetSeedPic(int index, string pic)
        {
            seedPics[index].SetTexture(pic);
        }

        public void SetVegetationPic(int index, string pic)
        {
            vegetationPics[index].SetTexture(pic);
        }

        public void SetBagActive(bool active)
        {
            bag.SetActive(active);
        }

        public void SetMyHomeActive(bool active)
        {
            myHome.SetActive(active);
        }

        public void ShowFriend()
        {
            friendPanel.SetActive(true);
        }

        public void CloseFriend()
        {
            friendPanel.SetActive(false);
        }

        public void AddItem(long roleId, string nickname, int level, string homeLevel, string head, string status)
        {
            GameObject item = Instantiate(friendItem) as GameObject;
            item.transform.parent = friendItem.transform.parent;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(friendItem.transform.localPosition.x, friendItem.transform.localPosition.y - offsetPos * friendItems.Count, 0f);
            item.transform.FindChild("head").GetComponent<UISprite>().spriteName = head;
            item.transform.FindChild("name").GetComponent<UILabel>().text = nickname;
            item.transform.FindChild("level").GetComponent<UILabel>().text = "Lv." + level.ToString();
            item.transform.FindChild("homelevel").GetComponent<UILabel>().text = homeLevel;
            item.transform.FindChild("status").GetComponent<UILabel>().text = status;
            item.GetComponent<NGUIButtonEvent>().Tag = roleId.ToString();
            friendItems.Add(item);
        }

        public void ClearFriendList()
        {
            for (int i = 0; i < friendItems.Count; i++)
            {
                Destroy(friendItems[i]);
            }
            friendItems.Clear();
        }
    }
}
