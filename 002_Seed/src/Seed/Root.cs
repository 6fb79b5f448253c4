using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The root object of the UI, made on first use.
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
                        root = new GameObject("Root");
                    }
                }
                return root.transform;
            }
        }
    }
}
