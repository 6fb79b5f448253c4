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
        public Object Instantiate(string name, bool preload)
        {
            return Object.Instantiate(Resources.Load(name));
        }

        public void Destory(Object obj, bool immediate, bool unloadAsset)
        {
            if (obj != null)
                Object.Destroy(obj);
        }
    }
}
