using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// A character model: the instantiated base object that carries its parts.
    /// </summary>
    public class Model
    {
        public GameObject baseModel;

        public Model(GameObject obj)
        {
            baseModel = obj;
        }

        public void DestroyModel()
        {
            if (baseModel != null)
            {
                App.game.resMgr.Destory(baseModel, true, false);
                baseModel = null;
            }
        }
    }
}
