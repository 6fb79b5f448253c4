/*
 * On start, moves the scene object named "Cube" to the "cube" layer; a missing object throws.
 */
using UnityEngine;
using Seed;

namespace Seed
{
internal class SCSceneState : SceneState
{
    public SCSceneState(string name, SceneMgr mgr)
        : base(name, mgr)
    {

    }

    public override void Start()
    {
        base.Start();
		GameObject cube = GameObject.Find("Cube");		
		cube.layer = LayerMask.NameToLayer("cube");
    }
}
}
