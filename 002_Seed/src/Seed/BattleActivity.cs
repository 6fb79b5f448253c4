using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The battle activity list: one row a battle activity, made from CopyItem below the list's
    /// scrolled part. A row "activity" and its id shows the activity's name in name, and its
    /// buttons attend and introduction carry the id as their tag. The model inside the list is
    /// placed again after the list has moved.
    /// </summary>
    public class BattleActivity : MonoBehaviour
    {
        public static BattleActivity Instance = null;

        private const int ItemHeight = 100;

        public UIPanelController uiPanelController;
        public GameObject CopyItem;

        private int count = 0;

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
        /// Adds a row below the last one; button is the text of its attend button.
        /// </summary>
        public void AddItem(int id, string name, string button)
        {
            GameObject item = Instantiate(CopyItem) as GameObject;
            item.name = "activity" + id;
            item.transform.parent = CopyItem.transform.parent;
            item.transform.localPosition = new Vector3(0, -ItemHeight * count, 0);
            item.SetActive(true);
            item.transform.FindChild("name").GetComponent<UILabel>().text = name;
            Transform attend = item.transform.FindChild("attend");
            attend.GetComponent<NGUIButtonEvent>().Tag = id.ToString();
            attend.FindChild("label").GetComponent<UILabel>().text = button;
            item.transform.FindChild("introduction").GetComponent<NGUIButtonEvent>().Tag = id.ToString();
            count++;
            uiPanelController.SetBottomByObjsTotalLength(ItemHeight * count);
        }
    }
}
