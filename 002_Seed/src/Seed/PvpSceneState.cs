using UnityEngine;
using System;
using Seed;

namespace Seed
{
internal class PvpSceneState : BattleSceneState
{
	
	/// <summary>
	/// A value of 1 adds the PVP score frame in initGUI.
	/// </summary>
	public int battleModel = 0;//1是竞技场

	
    public PvpSceneState(string name, SceneMgr mgr)
        : base(name, mgr)
	{

	}

    public override void RegisterRes()
    {
        base.RegisterRes();
    }

    public override void UnRegisterRes()
    {
        base.UnRegisterRes();
		// The main player info frame is unregistered here only for PVP.
		MainPlayerInfoFrame.UnRegister();
		App.game.guiMgr.UnRegisterFrame("TeamMembers");
		BattlePVPScoreFrame.UnRegister();
    }

    public override void Start()
    {
        base.Start();

        initCamera();
        initGUI();
		
		BattleSceneID = 7;//组合场id 7
    }
	
    protected override void PreloadRes()
    {
        base.PreloadRes();
		
		App.game.resMgr.Instantiate("PvPRevive", true);
		App.game.resMgr.Instantiate("PVPCupsReport", true);
    }

    private void initGUI()
	{
		ActorBloodFrame.Register(true);	
		
		App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");	
		App.game.guiMgr.ShowFrame("BattlePlayerInfo", false);
		
		App.game.guiMgr.RegisterFrame<TeamMembersFrame>("TeamMembers");	
		App.game.guiMgr.ShowFrame("TeamMembers", false);
		
        ComboFrame.Register(true);
		
		if(battleModel == 1)
		{
			BattlePVPScoreFrame.Register(true);
		}
		
    }
	
	private void initCamera()
    {
		GameObject mainCameraObj = GameObject.Find("Main Camera");//场景本身的相机摧毁
		if(mainCameraObj != null)
		{
			GameObject.Destroy(mainCameraObj);
		}
		
		// Needs three comma-separated floats, as in the PVE camera setup.
		string[] rotations = SysDef.GetConfig("camera_rotation_pvp").Split(new char[]{','});
		Vector3 rotation = new Vector3(float.Parse(rotations[0]),float.Parse(rotations[1]),float.Parse(rotations[2]));
		App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = rotation;
		//获取视点域
		string view = SysDef.GetConfig("camera_fieldOfView_pvp");
		float viewInt = float.Parse(view);
		App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = viewInt;
    }
	
	/// <summary>
	/// PVP reports a fall off the cliff through the PVP message channel.
	/// </summary>
	protected override void SendFallingOffCliff()
	{
		MsgPVP.SendFallingOffCliff();
	}
}
}
