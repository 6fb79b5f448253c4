using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The exchange leaderboard: the player's rank, score and spirit, the deadline, and one row a
    /// ranked player. Rows are copies of rowItem laid downward offsetPos apart; each row shows its
    /// entry in its children rank, name, score, bonus and resourceIcon.
    /// </summary>
    public class ExchangeView : MonoBehaviour
    {
        /// <summary>
        /// The leaderboard as the frame hands it over.
        /// </summary>
        public class ExchangeRank
        {
            public string deadline;
            public int myRank;
            public int myScore;
            public int spirit;
            public string resourceIcon;
            public List<ExchangeRankItem> rankItems;
        }

        /// <summary>
        /// One ranked player.
        /// </summary>
        public class ExchangeRankItem
        {
            public int rank;
            public string name;
            public string score;
            public string bonus;
            public string resourceIcon;
        }

        public static ExchangeView Instance = null;

        public UILabel lblBoard;
        public UILabel lblDeadline;
        public UILabel lblMyRank;
        public UILabel lblMyScore;
        public UILabel lblSpirit;
        public DynamicTexture resourceIcon;
        public GameObject rowItem;
        public int offsetPos = 60;

        private List<GameObject> rows = new List<GameObject>();

        void Awake()
        {
            Instance = this;
            // The template is hidden by scale so it stays available for copying.
            rowItem.transform.localScale = Vector3.zero;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void UpdateView(ExchangeRank rank)
        {
            lblDeadline.text = rank.deadline;
            lblMyRank.text = rank.myRank.ToString();
            lblMyScore.text = rank.myScore.ToString();
            lblSpirit.text = rank.spirit.ToString();
            resourceIcon.SetTexture(rank.resourceIcon);

            for (int i = 0; i < rows.Count; i++)
            {
                Destroy(rows[i]);
            }
            rows.Clear();
            for (int i = 0; i < rank.rankItems.Count; i++)
            {
                ExchangeRankItem item = rank.rankItems[i];
                GameObject row = Instantiate(rowItem) as GameObject;
                row.transform.parent = rowItem.transform.parent;
                row.transform.localScale = Vector3.one;
                row.transform.localPosition = new Vector3(rowItem.transform.localPosition.x, rowItem.transform.localPosition.y - offsetPos * i, 0f);
                row.transform.FindChild("rank").GetComponent<UILabel>().text = item.rank.ToString();
                row.transform.FindChild("name").GetComponent<UILabel>().text = item.name;
                row.transform.FindChild("score").GetComponent<UILabel>().text = item.score;
                row.transform.FindChild("bonus").GetComponent<UILabel>().text = item.bonus;
                row.transform.FindChild("resourceIcon").GetComponent<DynamicTexture>().SetTexture(item.resourceIcon);
                rows.Add(row);
            }
        }
    }
}
