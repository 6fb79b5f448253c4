using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The main city's function menu: its buttons (found by name), the fold-out menu, the fourth
    /// area, the guide arrows, the activity hint and the limited-time shop entry. The menu folds
    /// in and out by scale; IsPlaying is set while it moves.
    /// </summary>
    public class MainCityFunc : MonoBehaviour
    {
        public static MainCityFunc Instance = null;

        public GameObject menu;
        public GameObject area4;
        /// <summary>
        /// The better-equipment tip, made from the EquipTip view the first time one is shown.
        /// </summary>
        [System.NonSerialized]
        public GameObject equiptip;

        public Transform Arrow;
        public Transform Arrow2;
        public Transform popArrowIcon;

        public GameObject ActivityHint;
        public UILabel ActivityHint_Title;
        public UILabel ActivityHint_Time;

        public UISprite secretShopIcon;
        public UILabel secretShopName;
        public UILabel secretShopTime;

        public bool IsOpenMenu = false;
        public bool IsPlaying = false;

        // Seconds the menu takes to fold in or out.
        private const float MenuMoveTime = 0.2f;

        public bool DisplayArea4
        {
            get { return area4.activeSelf; }
            set { area4.SetActive(value); }
        }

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

        public void OpenMenu()
        {
            IsOpenMenu = true;
            MoveMenu(Vector3.one);
        }

        public void CloseMenu()
        {
            IsOpenMenu = false;
            MoveMenu(Vector3.zero);
        }

        private void MoveMenu(Vector3 scale)
        {
            IsPlaying = true;
            iTween.ScaleTo(menu, iTween.Hash("scale", scale, "time", MenuMoveTime, "easetype", iTween.EaseType.linear,
                "oncomplete", "OnMenuMoved", "oncompletetarget", gameObject));
        }

        void OnMenuMoved()
        {
            IsPlaying = false;
        }

        /// <summary>
        /// The menu button of that name anywhere below this view, shown or hidden; null when there
        /// is none.
        /// </summary>
        public GameObject GetItemObject(string name)
        {
            Transform[] children = GetComponentsInChildren<Transform>(true);
            for (int i = 0; i < children.Length; i++)
            {
                if (children[i].name == name)
                {
                    return children[i].gameObject;
                }
            }
            return null;
        }

        public void SetSecretShow(bool show)
        {
            secretShopIcon.gameObject.SetActive(show);
            secretShopName.gameObject.SetActive(show);
            secretShopTime.gameObject.SetActive(show);
        }
    }
}
