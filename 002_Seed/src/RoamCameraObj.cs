using UnityEngine;
using Seed;
/// <summary>
/// Receives roam-finished callbacks by method name and forwards them to the scene camera.
/// </summary>
public class RoamCameraObj:MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCompleteRoamRotation()
	{
		App.game.sceneMgr.sceneCamera.OnCompleteRoamRotation();
	}
	
	void OnCompleteRoamPos()
	{
		App.game.sceneMgr.sceneCamera.OnCompleteRoamPos();
	}

	void OnCompleteRoamTarget()
	{
		App.game.sceneMgr.sceneCamera.OnCompleteRoamTarget();
	}
}
