using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The homeland message board; input holds the message being written, page the page shown
    /// ("1/3"). Message rows are copies of messageItem laid downward offsetPos apart, each showing
    /// in its children head, vip, level, name, time and message; log rows are copies of logItem
    /// showing in name, time and text the entry's text (multi-language "homeland_log_TYPE", filled
    /// with the name and the amount).
    /// </summary>
    public class HomelandMessageBoard : MonoBehaviour
    {
        public static HomelandMessageBoard Instance = null;

        public UIInput input;
        public UILabel page;
        public GameObject messageItem;
        public GameObject logItem;
        public int offsetPos = 100;

        private List<GameObject> rows = new List<GameObject>();
        private List<GameObject> logRows = new List<GameObject>();

        void Awake()
        {
            Instance = this;
            // The templates are hidden by scale so they stay available for copying.
            messageItem.transform.localScale = Vector3.zero;
            logItem.transform.localScale = Vector3.zero;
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

        public void ClearInput()
        {
            input.value = string.Empty;
        }

        public void SetPage(int current, int max)
        {
            page.text = current.ToString() + "/" + max.ToString();
        }

        public void ShowMessages(List<HomelandMessage> messages)
        {
            Clear(rows);
            foreach (HomelandMessage message in messages)
            {
                GameObject item = AddRow(messageItem, rows);
                item.transform.FindChild("head").GetComponent<UISprite>().spriteName = message.iconName;
                item.transform.FindChild("vip").GetComponent<UISprite>().spriteName = message.vipName;
                item.transform.FindChild("level").GetComponent<UILabel>().text = "Lv." + message.level.ToString();
                item.transform.FindChild("name").GetComponent<UILabel>().text = message.playerName;
                item.transform.FindChild("time").GetComponent<UILabel>().text = message.messageTime;
                item.transform.FindChild("message").GetComponent<UILabel>().text = message.messageContext;
            }
        }

        public void ShowLogs(List<HomelandLog> logs)
        {
            Clear(logRows);
            foreach (HomelandLog log in logs)
            {
                GameObject item = AddRow(logItem, logRows);
                item.transform.FindChild("name").GetComponent<UILabel>().text = log.name;
                item.transform.FindChild("time").GetComponent<UILabel>().text = log.time;
                item.transform.FindChild("text").GetComponent<UILabel>().text = App.game.multiLangMgr.GetText("homeland_log_" + log.type.ToString(), log.name, log.param.ToString());
            }
        }

        private GameObject AddRow(GameObject template, List<GameObject> list)
        {
            GameObject item = Instantiate(template) as GameObject;
            item.transform.parent = template.transform.parent;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(template.transform.localPosition.x, template.transform.localPosition.y - offsetPos * list.Count, 0f);
            list.Add(item);
            return item;
        }

        private void Clear(List<GameObject> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                Destroy(list[i]);
            }
            list.Clear();
        }
    }
}
