using UnityEngine;
using System.Collections.Generic;
using Seed;

namespace Seed
{
/// <summary>
/// One reward entry: an item id, its count and type, and the floor it belongs to.
/// </summary>
public class SamsaraReward
{
	public int item_id;
	public int item_num;
	public lib.ItemType item_type;
	public int floor;
}

/// <summary>
/// Runs the Samsara tower scene. Start plays a randomly chosen background track, and Update fades
/// its volume in. LoadingFinish registers the battle frames and sets the camera, then tells the
/// server that loading succeeded. CreateMonster spawns monsters that face the local player, wait
/// with AI enabled, and start with their HP and max HP both set to the given value.
/// </summary>
internal class SamsaraSceneState : SceneState
{
    public const string MapName = "obsidian_lunhuita01";

    AudioSource soundSrc;

    float beginSoundVolTime = 0f;
    float changeSoundVolTime = 2f;
	
	public int floorReward = 0;
	public int floorCurrent = 0;
	public int floorLastHp = 0;
	
	public List<SamsaraReward> samsaraReward = new List<SamsaraReward>();
	public bool floorNew = true;
    public SamsaraSceneState(string name, SceneMgr mgr)
        : base(name, mgr)
    {
        sceneName = MapName;
    }

    public override void Start()
    {
        base.Start();
        string[] randomPve = SysDef.GetConfig("pve_samsara_scene_sound").Split(',');
        // Random.Range with int arguments excludes the upper bound, so any entry of the config
        // list can be picked.
        int index = UnityEngine.Random.Range(0, randomPve.Length);
        GameObject soundObj = App.game.resMgr.Instantiate(randomPve[index], false) as GameObject;
        // Only the clip is taken from the instantiated object; its own source is disabled. The
        // "main" object's AudioSource plays the clip instead, starting at volume 0.
        soundObj.GetComponent<AudioSource>().enabled = false;
        AudioClip clip = soundObj.GetComponent<AudioSource>().clip;
        soundSrc = GameObject.Find("main").GetComponent<AudioSource>();
        soundSrc.clip = clip;
        soundSrc.loop = true;
        soundSrc.volume = 0f;
        beginSoundVolTime = 0f;
        // A source that is already enabled is switched off and on again after its clip changes.
        if (soundSrc.enabled)
        {
            soundSrc.enabled = false;
            soundSrc.enabled = true;
        }
		
		BattleSceneID = 4;
    }

    public override void UnRegisterRes()
    {
        base.UnRegisterRes();
        ObjectContainer.DestroyAllPlayers();
        ActorBloodFrame.UnRegister();
        BattlePlayerInfoFrame.UnRegister();
        ActivityMainUIFrame.UnRegister();
        ComboFrame.UnRegister();
        BattleNameFrame.UnRegister();
    }

    public override void Update()
    {
        base.Update();
        if (soundSrc != null && beginSoundVolTime < changeSoundVolTime)
        {
            beginSoundVolTime += Time.deltaTime;
            if (beginSoundVolTime < changeSoundVolTime)
            {
                // Volume rises as t / 6 over the first two seconds. Example: at t = 1 s it is
                // about 0.167, and at the end it is set to 0.3.
                soundSrc.volume = beginSoundVolTime / (changeSoundVolTime * 3);
            }
            else
            {
                soundSrc.volume = 0.3f;
            }
        }
    }

    public override void LoadingFinish()
    {
        base.LoadingFinish();
        initGUI();
        initCamera();

        // Sent after the GUI and camera are ready.
        MsgScene.SendLoadingSceneSuccess();
    }

    private void initGUI()
    {
	    ActorBloodFrame.Register(true);	
		
		App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");	
		App.game.guiMgr.ShowFrame("BattlePlayerInfo", false);

        ActivityMainUIFrame.Register(true);
        ComboFrame.Register(true);
    }
    private void initCamera()
    {
        // The scene's own camera and the four named models below are removed if present.
        GameObject mainCameraObj = GameObject.Find("Main Camera");//场景本身的相机摧毁
        if (mainCameraObj != null)
        {
            GameObject.Destroy(mainCameraObj);
        }

		GameObject model1 = GameObject.Find("ch_pc_hou_005");
		if(model1 != null)
		{
			GameObject.Destroy(model1.gameObject);
		}
		
		GameObject model2 = GameObject.Find("ch_pc_hu_005");
		if(model2 != null)
		{
			GameObject.Destroy(model2.gameObject);
		}
		
		GameObject model3 = GameObject.Find("ch_pc_niu_001");
		if(model3 != null)
		{
			GameObject.Destroy(model3.gameObject);
		}
		
		GameObject model4 = GameObject.Find("ch_pc_tu_002");
		if(model4 != null)
		{
			GameObject.Destroy(model4.gameObject);
		}
		
		// The config value holds "x,y,z" Euler angles. A malformed entry makes float.Parse or the
		// index throw.
		string[] rotations = SysDef.GetConfig("camera_rotation_samsara").Split(new char[]{','});
		Vector3 rotation = new Vector3(float.Parse(rotations[0]),float.Parse(rotations[1]),float.Parse(rotations[2]));
		App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = rotation;
		//获取视点域
		string view = SysDef.GetConfig("camera_fieldOfView_samsara");
		float viewInt = float.Parse(view);
		App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = viewInt;
    }

    public void CreateMonster(long netId, int npcId, Vector3 NpcPositon, int battlegroup, int hp)
   {
        PlayerObject pobj = ObjectFact.CreateMonsters(netId, npcId);
        pobj.InitData(npcId);
        pobj.Position = NpcPositon;
        pobj.AddInfomation();
        s_npc_info.s_npc_info_data data = s_npc_info.GetDataById(npcId);
        // bornEffectTime is in milliseconds. Example: 1500 delays the born effect by 1.5 s.
        pobj.PlayBornEffectDelay(NpcPositon, data.bornEffectTime / 1000.0f);
        PlayerObject mainPlayer = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
        // The monster faces the local player only when that player exists. Otherwise it keeps its
        // created rotation.
        if (mainPlayer != null)
        {
            pobj.Rotation = Quaternion.LookRotation(mainPlayer.Position - pobj.Position);
        }
        Vector3 target = Vector3.zero;
        // The rotation is captured after the facing step, so the stop-move action below keeps the
        // monster turned toward the player.
        Quaternion rotation = pobj.Rotation;
        pobj.SetNavigation();
        pobj.actorData.Group = battlegroup;
        GameAction action = new GameStopMoveAction(target, rotation);
        action.tag = "breath";
        pobj.SetGameAction(action);
        pobj.EnableAI(true);

        if (MonsterGuide.Instance != null)
        {
            MonsterGuide.Instance.AddMonsterGuide(pobj.model.baseModel.gameObject);
        }

        // HP and max HP both take the given hp, so the monster starts at full health.
        pobj.actorData.HP = pobj.actorData.HPMAX = hp;
        pobj.FindGround();

    }
}
}
