using UnityEngine;
using System;
using Seed;

namespace Seed
{
/// <summary>
/// Battle scene state for PVE maps. Goal and star fields are static, so every instance shares one
/// set of goal state and InitGoal must run before UpdateGoal reads them.
/// </summary>
internal class PveSceneState : BattleSceneState
{
	public bool isSingle;
	public static int goalId;
	public static int goalType;
	public static int goalCondition;
	public static int goalMultiLang;
	public static string goalTypes = string.Empty;
	public static string goalConditions = string.Empty;
	public static string goalMultiLangs = string.Empty;
	
	public static int star2Condition;
	public static int star2MultiLang;
	public static int star3Condition;
	public static int star3MultiLang;
	
	/// <summary>
	/// Countdown in seconds between goal label refreshes; UpdateGoal resets it to 0.3 each time it
	/// runs.
	/// </summary>
	public static float UpdateGoalTime = 0.3f;
	public static bool UpdateGoalFlag = false;
	
	public static int monsterNumb = 0;
	public static int mosterId = 0;
	public static int athenaId = 0;

    public PveSceneState(string name, SceneMgr mgr)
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
        App.game.guiMgr.UnRegisterFrame("TeamMembers");
        ActivityMainUIFrame.UnRegister();
        App.game.guiMgr.UnRegisterFrame("BossShout");
        BattleTaskFrame.UnRegister();
        BattleTimeFrame.UnRegister();
    }

    public override void Start()
    {
        base.Start();
        initCamera();
        initGUI();
		
		// Single play uses battle scene 1, otherwise the combined scene 7.
		if (isSingle)
		{
			BattleSceneID = 1;
		}
		else
		{
			BattleSceneID = 7;//组合场id 7
		}
    }

	
	public override void Update ()
	{
		base.Update ();
		
		UpdateGoal();
	}
	
    protected override void PreloadRes()
    {
        base.PreloadRes();
		
        App.game.resMgr.Instantiate("jingying_xuetiao", true);
		App.game.resMgr.Instantiate("jingying_blood_bar.png", true);
		App.game.resMgr.Instantiate("jingying_bg.png", true);
		App.game.resMgr.Instantiate("boss_xuetiao", true);
		App.game.resMgr.Instantiate("boss_blood_bar.png", true);
		App.game.resMgr.Instantiate("boss_bg.png", true);
		App.game.resMgr.Instantiate("tangseng_xuetiao", true);
		App.game.resMgr.Instantiate("tangseng_blood.png", true);
		App.game.resMgr.Instantiate("tangseng_blood_bg.png", true);
		App.game.resMgr.Instantiate("fx_chuansongmen", true);
		// Single play preloads the result screen art; other modes preload the lottery instead.
		if(isSingle)
		{
			App.game.resMgr.Instantiate("BattleAccounts", true);
			
			App.game.resMgr.Instantiate("pve_diyu_bg.png", true);
			App.game.resMgr.Instantiate("single_pve_knife.png", true);
			App.game.resMgr.Instantiate("single_pve_shield.png", true);
			App.game.resMgr.Instantiate("single_pve_knife2.png", true);
			App.game.resMgr.Instantiate("single_pve_shield2.png", true);
			App.game.resMgr.Instantiate("ui_jiesuan_01", true);
			App.game.resMgr.Instantiate("ui_jiesuan_02", true);
			App.game.resMgr.Instantiate("battle_shengli", true);
		}
		else
		{
			App.game.resMgr.Instantiate("Lottery", true);
		}
    }

    private void initGUI()
    {
		ActorBloodFrame.Register(true);	
		
		App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");	
		App.game.guiMgr.ShowFrame("BattlePlayerInfo", false);
		
		App.game.guiMgr.RegisterFrame<TeamMembersFrame>("TeamMembers");	
		App.game.guiMgr.ShowFrame("TeamMembers", false);
		
		// When MapID is not 1 this registers the activity frame, and the line after registers it
		// again whatever the map.
		if(MapID != 1)
			ActivityMainUIFrame.Register(true);
		
		ComboFrame.Register(true);
		ActivityMainUIFrame.Register(true);
		
        App.game.guiMgr.RegisterFrame<BossShoutFrame>("BossShout");
		
		if(isSingle)
		{
			BattleTaskFrame.Register();
			if( BattleTask.Instance != null )
			{
				// Map 1 and map types 6 to 8 hide the task camera by scaling it to zero rather
				// than removing it.
				if(MapID == 1 || (App.game.simulationMgr.singlePveData.map_type >= 6 && App.game.simulationMgr.singlePveData.map_type <= 8))
				{
					BattleTask.Instance.transform.FindChild("Camera").transform.localScale = Vector3.zero;
				}
			}
		}
    }

    private void initCamera()
    {
		// The scene's own camera is destroyed so only the scene manager's camera renders.
		GameObject mainCameraObj = GameObject.Find("Main Camera");//场景本身的相机摧毁
		if(mainCameraObj != null)
		{
			GameObject.Destroy(mainCameraObj);
		}
		
		// The config value must hold at least three comma-separated floats, for example "30,45,0";
		// fewer throws on index, and non-numbers throw in float.Parse.
		string[] rotations = SysDef.GetConfig("camera_rotation_pve").Split(new char[]{','});
		Vector3 rotation = new Vector3(float.Parse(rotations[0]),float.Parse(rotations[1]),float.Parse(rotations[2]));
		App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = rotation;
		//获取视点域
		string view = SysDef.GetConfig("camera_fieldOfView_pve");
		float viewInt = float.Parse(view);
		App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = viewInt;
    }
	
	public void killAllMonster()
	{
		foreach (NPCGroup grp in npcGroupDic.Values)
		{
			// Only groups in state 2 have their monsters deleted.
			if (grp.state == 2)
			{
				foreach (int netId in grp.playerObjects)
				{
					ObjectFact.DeleteMonsterObject(netId);
				}
			}
		}
    }
	
	/// <summary>
	/// Takes the first entry of the comma lists as goal 0, for example goal "0,2" gives goalType 0.
	/// An empty text01 leaves goalMultiLang at its previous value.
	/// </summary>
	public void InitGoal(int mapId)
	{
		s_pve_info.s_pve_info_data pveData = s_pve_info.GetDataById(mapId);
		goalId = 0;
		goalTypes = pveData.goal;
		goalType = int.Parse(goalTypes.Split(',')[goalId]);
		goalConditions = pveData.goalcondition;
		goalCondition = int.Parse(goalConditions.Split(',')[goalId]);
		
		star2Condition = pveData.time01;
		star3Condition = pveData.time02;
		
		goalMultiLangs = pveData.text01;
		if(!string.IsNullOrEmpty(goalMultiLangs))
		{
			goalMultiLang = int.Parse(goalMultiLangs.Split(',')[goalId]);
		}
		star2MultiLang = pveData.text02;
		star3MultiLang = pveData.text03;
		
		monsterNumb = 0;
		mosterId = 0;
		athenaId = 0;
	}
	
	/// <summary>
	/// Advances to the next entry in the comma lists. Calling past the last entry throws on index,
	/// and an empty goalMultiLangs list throws here as well.
	/// </summary>
	public void SwitchGoal()
	{
		monsterNumb = 0;
		mosterId = 0;
		athenaId = 0;
		goalId++;
		goalType = int.Parse(goalTypes.Split(',')[goalId]);
		goalCondition = int.Parse(goalConditions.Split(',')[goalId]);
		goalMultiLang = int.Parse(goalMultiLangs.Split(',')[goalId]);
	}
	
	private void UpdateGoal()
	{
		if (BattleTask.Instance == null)
		{
			return;
		}
		
		// Throttles the refresh: time is counted down across frames and the body runs about every
		// 0.3 seconds.
		if (UpdateGoalTime > 0)
		{
			UpdateGoalTime -= Time.deltaTime;
			return;
		}
		else
		{
			UpdateGoalTime = 0.3f;
		}
		
		// Goal types 0 and 1 are kill goals. Type 1 needs a single kill, type 0 needs every NPC
		// counted by GetNPCCount.
		if(goalType == 0 || goalType == 1)
		{
			int needKill = 1;
			if(goalType == 0)
			{
				//chenck all monster kill
				needKill = GetNPCCount();
			}
			
			BattleTask.Instance.baseLab.text = App.game.multiLangMgr.GetText(goalMultiLang, new string[]{monsterNumb.ToString(),needKill.ToString()});
			
			if( BattleTime.Instance == null )
			{
				return;
			}
			
			//check time
			string star2Cond = App.game.multiLangMgr.GetText(star2MultiLang, new string[]{star2Condition.ToString()});
			// Time goals: stars drop as used time grows. With star2Condition 60 and star3Condition
			// 30, a time of 20 gives 3 stars, 45 gives 2 and 70 gives 1. Green marks a condition
			// still met, gray one that is lost.
			if(BattleTime.Instance.usedTime >= star2Condition)
			{
				App.game.simulationMgr.SinglePveDataIns.Star = 1;
				star2Cond = "[C0C0C0]"+star2Cond+"[-]"; 
			}
			else
			{
				App.game.simulationMgr.SinglePveDataIns.Star = 2;
				star2Cond = "[4eff00]"+star2Cond+"[-]"; 
			}
			BattleTask.Instance.star2Lab.text = star2Cond;
			
			string star3Cond = App.game.multiLangMgr.GetText(star3MultiLang, new string[]{star3Condition.ToString()});
			// Star is set to 3 only after the 2-star check above, so the later write wins.
			if(BattleTime.Instance.usedTime >= star3Condition)
			{
				star3Cond = "[C0C0C0]"+star3Cond+"[-]"; 
			}
			else
			{
				App.game.simulationMgr.SinglePveDataIns.Star = 3;
				star3Cond = "[4eff00]"+star3Cond+"[-]"; 
			}
			BattleTask.Instance.star3Lab.text = star3Cond;
		}
		else if(goalType == 2)
		{
			// Goal type 2 protects athenaId's actor; nothing refreshes until that object exists.
			if(ObjectContainer.GetPlayerObject(athenaId) == null)
			{
				return;
			}
			float hpmax = ObjectContainer.GetPlayerObject(athenaId).actorData.HPMAX;
			float hp =  ObjectContainer.GetPlayerObject(athenaId).actorData.HP;
			// Health as a whole percentage, truncated: 450 of 1000 HP gives 45. An HPMAX of 0
			// makes the float division give infinity or NaN before the cast.
			int per = (int)(hp*100/hpmax);
			
			BattleTask.Instance.baseLab.text = App.game.multiLangMgr.GetText(goalMultiLang, new string[]{per.ToString()});
			
			string star2Cond = App.game.multiLangMgr.GetText(star2MultiLang, new string[]{star2Condition.ToString()});
			// Health goals work the other way round: stars are earned by keeping the percentage at
			// or above the condition.
			if(per >= star2Condition)
			{
				App.game.simulationMgr.SinglePveDataIns.Star = 2;
				star2Cond = "[4eff00]"+star2Cond+"[-]"; 
			}
			else
			{
				App.game.simulationMgr.SinglePveDataIns.Star = 1;
				star2Cond = "[C0C0C0]"+star2Cond+"[-]"; 
			}
			BattleTask.Instance.star2Lab.text = star2Cond;
			
			string star3Cond = App.game.multiLangMgr.GetText(star3MultiLang, new string[]{star3Condition.ToString()});
			if(per >= star3Condition)
			{
				App.game.simulationMgr.SinglePveDataIns.Star = 3;
				star3Cond = "[4eff00]"+star3Cond+"[-]"; 
			}
			else
			{
				star3Cond = "[C0C0C0]"+star3Cond+"[-]"; 
			}
			BattleTask.Instance.star3Lab.text = star3Cond;
		}
	}
}
}
