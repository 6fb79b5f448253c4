/*
 * Plain data holders filled elsewhere and passed to Dig's setup and reward methods, one nested
 * class per kind of UI element.
 */
using UnityEngine;

public class DigUIInfo{

    public class WorkButton
    {
        public string workerIcon;
        public string workerBg;
        public int fight;
        public string tip;
        public bool isLock;
        /// <summary>
        /// -1 marks a slot with no pet, the same sentinel that DigWorkerButton and Dig use.
        /// </summary>
        public int petBoxId = -1;
        public int workShowId;
    }
    public class Pet
    {
        public string icon;
        public string bg;
        public bool isWork;
        public int fight;
        /// <summary>
        /// -1 means the pet is not assigned to any worker slot.
        /// </summary>
        public int workBoxId = -1;
    }
    public class Reward
    {
        public string icon = "";
        public string bg = "";
        public string name = "";
        public int numb;
        public int itemId;
        public int itemType;
        public bool fragment;
    }
    public class WorkShow
    {
        /// <summary>
        /// Position in 1136x640 reference units; Dig scales it to the screen.
        /// </summary>
        public Vector2 pos;
        public bool isWork;
    }
}
