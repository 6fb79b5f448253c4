using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The root object of the UI, made on first use from the view file "Root".
    /// </summary>
    public class Root
    {
        private static GameObject root = null;

        public static Transform transform
        {
            get
            {
                if (root == null)
                {
                    root = GameObject.Find("Root");
                    if (root == null)
                    {
                        root = App.game.resMgr.Instantiate("Root", false) as GameObject;
                        root.name = "Root";
                    }
                }
                return root.transform;
            }
        }
    }
}
