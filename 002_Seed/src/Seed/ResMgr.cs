using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Seed
{
    /// <summary>
    /// Makes instances of the game's prefabs by name and destroys them.
    /// </summary>
    public class ResMgr
    {
        /// <summary>
        /// A new instance of the prefab; preload only loads the prefab, ahead of its first use,
        /// and returns it.
        /// </summary>
        public Object Instantiate(string name, bool preload)
        {
            if (preload)
            {
                return Resources.Load(name);
            }
            return Object.Instantiate(Resources.Load(name));
        }

        public void Destory(Object obj, bool immediate, bool unloadAsset)
        {
            if (obj != null)
                Object.Destroy(obj);
        }
    }
}
