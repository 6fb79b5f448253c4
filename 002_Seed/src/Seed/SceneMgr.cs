using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Holds the current scene state and moves from one scene to the next: the old state's
    /// resources are released, the engine scene is loaded, then the new state loads its resources,
    /// starts and finishes loading. Update drives the current state each frame.
    /// </summary>
    public class SceneMgr
    {
        private SceneState state = null;
        private GameObject sceneObjects = null;
        public SceneState State
        {
            get { return state; }
        }

        public SceneCamera sceneCamera = new SceneCamera();

        /// <summary>
        /// The main-city map left last, kept so the city can be entered again after another scene.
        /// </summary>
        public int SceneLastNpcMapId = 0;

        public void enterScene(SceneState newState)
        {
            if (state != null)
            {
                state.UnRegisterRes();
            }
            state = newState;
            // The engine scene's objects are the prefab of the scene's name (none when it has no
            // file); loading it unloads the objects of the scene before.
            if (sceneObjects != null)
            {
                UnityEngine.Object.Destroy(sceneObjects);
            }
            sceneObjects = App.game.resMgr.Instantiate(newState.sceneName, false) as GameObject;
            Debuger.Log("load scene " + newState.sceneName);
            newState.Enter();
        }

        public void EndLoading()
        {
            Debuger.Log("scene loading end " + (state != null ? state.sceneName : string.Empty));
        }

        public void Update()
        {
            if (state != null)
            {
                state.Update();
            }
        }
    }
}
