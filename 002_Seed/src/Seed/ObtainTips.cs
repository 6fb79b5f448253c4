using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Shows what the player just obtained as a column of tips. Each tip stays ShowTime seconds,
    /// a new one comes in at the template's place and pushes the older ones up offsetPos; when the
    /// last tip is gone finishEventCallBack is called. A tip is a copy of tipItem showing its icon,
    /// quality circle and text in its children icon, circle and desc (the text the frame builds
    /// already carries the amount).
    /// </summary>
    public class ObtainTips : MonoBehaviour
    {
        public static ObtainTips Instance = null;

        public GameObject tipItem;
        public int offsetPos = 40;
        public Action finishEventCallBack;

        private const float ShowTime = 2f;

        private class Tip
        {
            public GameObject go;
            public float timeLeft;
        }

        private List<Tip> tips = new List<Tip>();

        void Awake()
        {
            Instance = this;
            // The template is hidden by scale so it stays available for copying.
            tipItem.transform.localScale = Vector3.zero;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void AddItem(int type, string icon, string desc, string circleRes, int count)
        {
            GameObject go = Instantiate(tipItem) as GameObject;
            go.transform.FindChild("icon").GetComponent<DynamicTexture>().SetTexture(icon);
            go.transform.FindChild("circle").GetComponent<UISprite>().spriteName = circleRes;
            go.transform.FindChild("desc").GetComponent<UILabel>().text = desc;
            AddTip(go);
        }

        /// <summary>
        /// Shows an object the caller built as one tip; it is destroyed with the tip.
        /// </summary>
        public void AddCustomItem(GameObject go)
        {
            AddTip(go);
        }

        private void AddTip(GameObject go)
        {
            for (int i = 0; i < tips.Count; i++)
            {
                tips[i].go.transform.localPosition += new Vector3(0f, offsetPos, 0f);
            }
            go.transform.parent = tipItem.transform.parent;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = tipItem.transform.localPosition;
            Tip tip = new Tip();
            tip.go = go;
            tip.timeLeft = ShowTime;
            tips.Add(tip);
        }

        void Update()
        {
            if (tips.Count == 0)
            {
                return;
            }
            for (int i = tips.Count - 1; i >= 0; i--)
            {
                tips[i].timeLeft -= Time.deltaTime;
                if (tips[i].timeLeft <= 0f)
                {
                    Destroy(tips[i].go);
                    tips.RemoveAt(i);
                }
            }
            if (tips.Count == 0 && finishEventCallBack != null)
            {
                finishEventCallBack();
            }
        }
    }
}
