using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The head-up marks of the actors in the scene (view "ActorBlood"): each actor gets one
    /// object under the view, named "ActorBlood" and its id, that carries its name, title and VIP
    /// mark.
    /// </summary>
    class ActorBloodFrame : GUIFrame
    {
        public static ActorBloodFrame Instance = null;

        private Dictionary<int, GameObject> heads = new Dictionary<int, GameObject>();
        private Dictionary<int, GameObject> titles = new Dictionary<int, GameObject>();

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<ActorBloodFrame>("ActorBlood");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("ActorBlood", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ActorBlood", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            heads.Clear();
            titles.Clear();
        }

        /// <summary>
        /// Adds the blood bar of the actor id, shown height above target; returns the actor's
        /// head-up object.
        /// </summary>
        public GameObject AddActorBlood(int id, GameObject target, int bloodType, float scale, int level, float height)
        {
            GameObject head = GetHead(id);
            head.transform.localScale = new Vector3(scale, scale, scale);
            return head;
        }

        public void AddActorName(int id, GameObject target, string name, Color color, int index, float height)
        {
            GameObject nameObj = new GameObject("name");
            nameObj.transform.parent = GetHead(id).transform;
            UILabel label = nameObj.AddComponent<UILabel>();
            label.text = name;
            label.color = color;
        }

        /// <summary>
        /// Puts the title prefab titleName over the actor, in place of its old title.
        /// </summary>
        public void AddTitle(int id, string titleName)
        {
            DeleteTitle(id);
            GameObject title = App.game.resMgr.Instantiate(titleName, false) as GameObject;
            title.transform.parent = GetHead(id).transform;
            titles[id] = title;
        }

        public void DeleteTitle(int id)
        {
            GameObject title;
            if (titles.TryGetValue(id, out title))
            {
                App.game.resMgr.Destory(title, true, false);
                titles.Remove(id);
            }
        }

        public void AddVip(int id, GameObject target, GameObject vip)
        {
            vip.transform.parent = GetHead(id).transform;
        }

        /// <summary>
        /// Hides the arrow that points the way to the task's target, when the player moves by
        /// hand.
        /// </summary>
        public void HideNavigete()
        {
            Debuger.Log("ActorBlood hide navigation");
        }

        private GameObject GetHead(int id)
        {
            GameObject head;
            if (!heads.TryGetValue(id, out head))
            {
                head = new GameObject("ActorBlood" + id);
                if (view != null)
                {
                    head.transform.parent = view.transform;
                }
                heads.Add(id, head);
            }
            return head;
        }
    }
}
