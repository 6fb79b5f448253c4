using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// A frame's controller: guiMgr creates it at RegisterFrame, shows its view (the prefab of
    /// the frame's name) at ShowFrame, then calls RegisterEvents, Start once and Update each frame.
    /// </summary>
    public class GUIFrame
    {
        public string name;
        public GameObject view;

        public virtual void RegisterEvents()
        {
        }

        public virtual void UnRegisteEvents()
        {
        }

        public virtual void Start()
        {
        }

        public virtual void Update()
        {
        }
    }
}
