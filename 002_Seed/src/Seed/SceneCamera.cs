using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The camera that renders the scenes (SceneMgr.sceneCamera). The scene states place it; the
    /// camera roam objects report the end of each roam move here.
    /// </summary>
    public class SceneCamera
    {
        private Camera mainCamera = null;

        /// <summary>
        /// Made on first use and kept across scenes; it is not named "Main Camera", the name of the
        /// scenes' own camera that the battle states destroy.
        /// </summary>
        public Camera MainCamera
        {
            get
            {
                if (mainCamera == null)
                {
                    GameObject obj = new GameObject("SceneCamera");
                    UnityEngine.Object.DontDestroyOnLoad(obj);
                    mainCamera = obj.AddComponent<Camera>();
                }
                return mainCamera;
            }
        }

        /// <summary>
        /// The object the camera follows; null keeps the camera where a state put it.
        /// </summary>
        public Transform Target = null;

        public void OnCompleteRoamRotation()
        {
            Debuger.Log("camera roam rotation complete");
        }

        public void OnCompleteRoamPos()
        {
            Debuger.Log("camera roam position complete");
        }

        public void OnCompleteRoamTarget()
        {
            Debuger.Log("camera roam target complete");
        }
    }
}
