/*
 * Shows a ranking scene. InitData builds one avatar per entry of a ranking response and stands the
 * avatars on fixed podium positions. Each avatar also gets blood, name, VIP and title widgets.
 * Clicks arrive through an input listener: a click that hits another player's avatar sends a
 * profile request. The listener is registered in Start and removed in UnRegisterRes, which also
 * destroys the avatars. LoadingFinish places the camera at a fixed spot before it ends loading.
 */
using UnityEngine;
using System.Collections.Generic;
using Seed;

namespace Seed
{
internal class RankSceneState : SceneState
{
    public const string SceneName = "obsidian_paihangbang";
    private InputActionListener inputActionListener;
    AudioSource soundSrc;

    float beginSoundVolTime = 0f;
    float changeSoundVolTime = 2f;

    /// <summary>
    /// Shader applied to every avatar's renderers in CreateAvatar.
    /// </summary>
    Shader shader = Shader.Find("Seed/chooseCharacter");
    /// <summary>
    /// Avatars in creation order. Each avatar's index here is both its podium slot and its widget
    /// index.
    /// </summary>
    List<Model> avatarlist = new List<Model>();

    /// <summary>
    /// Podium slots, filled in order by CreateAvatar. Avatars beyond the seventh keep their default
    /// position.
    /// </summary>
    Vector3[] RankPosition = new Vector3[]{
        new Vector3(0,2f,-4.16f),//first position
        new Vector3(2.12f,1.26f,-3.67f),//second
        new Vector3(-2.13f,1.26f,-3.67f),//three
        new Vector3(3.73f,0.84f,-2.06f),//four
        new Vector3(-3.73f,0.84f,-2.06f),//five
        new Vector3(4.38f,0.27f,0.03f),//six
        new Vector3(-4.34f,0.27f,0.03f)//seven
            };


    public RankSceneState(string name, SceneMgr mgr)
        : base(name, mgr)
    {
        // The listener is created once here but only hears input between Start and UnRegisterRes.
        inputActionListener = new InputActionListener();
        inputActionListener.active = true;
        inputActionListener.callBack = captureInputAction;
    }

    public override void Start()
    {
        base.Start();
        App.game.inputMgr.actionMgr.RegisterListener(inputActionListener);
    }
    public override void Update()
    {
        base.Update();
        if (soundSrc != null && beginSoundVolTime < changeSoundVolTime)
        {
            beginSoundVolTime += Time.deltaTime;
            if (beginSoundVolTime < changeSoundVolTime)
            {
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
        Seed.App.game.sceneMgr.EndLoading();
    }
    public override void UnRegisterRes()
    {
        base.UnRegisterRes();
        App.game.inputMgr.actionMgr.UnRegisterListener(inputActionListener);
        RemoveAvatar();
        ActorBloodFrame.UnRegister();
    }
    private void initGUI()
    {
        RankingUIFrame.Register(true);
	    ActorBloodFrame.Register(true);
    }
    private void initCamera()
    {
        // Clearing the target stops the scene camera from following anything, so the fixed
        // position below stays in place.
        App.game.sceneMgr.sceneCamera.Target = null;
        App.game.sceneMgr.sceneCamera.MainCamera.transform.position = new Vector3(0f, 4.92f, 9.35f);
        App.game.sceneMgr.sceneCamera.MainCamera.transform.localEulerAngles = new Vector3(13.69f, 180f, 0f);
        App.game.sceneMgr.sceneCamera.MainCamera.GetComponent<Camera>().fieldOfView = 50f;
    }
    /// <summary>
    /// career must be 1 to 4. Any other value leaves newModel null, and the baseModel access below
    /// throws.
    /// </summary>
    private Model CreateAvatar(int career, int _head, int _chest, int _ring, int _shoes, int _necklace, int _weapon, string _fastionChest, string _fastionWeapon)
    {
        string _hair = s_item_info.GetDataById(_head).mesh;
        string _body = s_item_info.GetDataById(_chest).mesh;
        string _hand = s_item_info.GetDataById(_ring).mesh;
        string _foot = s_item_info.GetDataById(_shoes).mesh;
        string _sword = s_item_info.GetDataById(_weapon).mesh;

        // A fashion weapon mesh replaces the equipped weapon's mesh.
        if (!string.IsNullOrEmpty(_fastionWeapon))
        {
            _sword = _fastionWeapon;
        }

        Model newModel = null;
        if (career == 1)
        {
            // With a fashion chest, the fashion model is built from the chest and weapon only. The
            // other equipment meshes are not used.
            if (string.IsNullOrEmpty(_fastionChest))
            {
                newModel = ModelFact.CreateAvatarModel("ch_pc_hou_base", _hair, _body, _hand, _foot, _sword, 2);
            }
            else
            {
                newModel = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", _fastionChest, _sword, 2);
            }
        }
        else if (career == 2)
        {
            if (string.IsNullOrEmpty(_fastionChest))
            {
                newModel = ModelFact.CreateAvatarModel("ch_pc_hu_base", _hair, _body, _hand, _foot, _sword, 1);
            }
            else
            {
                newModel = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", _fastionChest, _sword, 1);
            }
        }
        else if (career == 3)
        {
            if (string.IsNullOrEmpty(_fastionChest))
            {
                newModel = ModelFact.CreateAvatarModel("ch_pc_tu_base", _hair, _body, _hand, _foot, _sword, 1);
            }
            else
            {
                newModel = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", _fastionChest, _sword, 1);
            }
        }
        else if (career == 4)
        {
            if (string.IsNullOrEmpty(_fastionChest))
            {
                newModel = ModelFact.CreateAvatarModel("ch_pc_niu_base", _hair, _body, _hand, _foot, _sword, 3);
            }
            else
            {
                newModel = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", _fastionChest, _sword, 3);
            }
        }

        GameObject modelObj = newModel.baseModel;
        // Only the first skinned renderer found gets the shader, but every mesh renderer gets it.
        SkinnedMeshRenderer sdr = modelObj.GetComponentInChildren<SkinnedMeshRenderer>();
        if (null != sdr)
        {
            sdr.material.shader = shader;
        }

        MeshRenderer[] mdrs = modelObj.GetComponentsInChildren<MeshRenderer>();
        for (int k = 0; k < mdrs.Length; k++)
        {
            mdrs[k].material.shader = shader;
        }

        // Weapon and role effects are added only when no fashion item replaces the matching part.
        if (string.IsNullOrEmpty(_fastionWeapon))
        {
            ModelFact.CreateWeaponEffect(_weapon, newModel, true);
        }

        if (string.IsNullOrEmpty(_fastionChest))
        {
            ModelFact.CreateRoleEffect(_necklace, _head, _weapon, _chest, _ring, _shoes,career, newModel, true,false);
        }

        int playerlayer = LayerMask.NameToLayer("Player");
        modelObj.layer = playerlayer;
        // Every descendant, inactive ones included, is moved to the Player layer so the click
        // raycast in moveOnscene can hit the avatar.
        Transform[] trans = modelObj.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in trans)
        {
            t.gameObject.layer = playerlayer;
        }

        avatarlist.Add(newModel);

        // The avatar just added sits at index Count - 1. Example: the third avatar takes
        // RankPosition[2] and is lowered by 0.19.
        if (avatarlist.Count - 1 < RankPosition.Length)
        {
            modelObj.transform.position = RankPosition[avatarlist.Count - 1] - new Vector3(0f, 0.19f, 0f);
        }

        modelObj.gameObject.AddComponent<AnimationController>();
        modelObj.gameObject.AddComponent<NavMeshAgent>();
        modelObj.GetComponent<Animation>().wrapMode = WrapMode.Loop;

        // The first avatar plays "no1" and takes a career-specific spot that overrides its podium
        // slot. All other avatars play "nox".
        if (avatarlist.Count - 1 == 0)
        {
            modelObj.GetComponent<Animation>().CrossFade("no1");


            switch (career)
            {
                case 1:
                    modelObj.transform.position = new Vector3(0f, 1.48f, -4.16f);
                    break;
                case 4:
                    modelObj.transform.position = new Vector3(0f, 1.5f, -4.19f);
                    break;
                case 3:
                    modelObj.transform.position = new Vector3(0f, 1.39f, -4.03f);
                    break;
                case 2:
                    modelObj.transform.position = new Vector3(0f, 1.4f, -4.16f);
                    break;
            }


        }
        else
        {
            modelObj.GetComponent<Animation>().CrossFade("nox");
        }


        // The character controller also acts as a collider for the Player-layer raycast.
        CharacterController cc = modelObj.AddComponent<CharacterController>();
        return newModel;
    }
    public void RemoveAvatar()
    {
        // Player objects registered in InitData are dropped before their models are destroyed.
        ObjectContainer.DestroyAllPlayers();
        for (int i = 0, imax = avatarlist.Count; i < imax; i++)
        {

            if (avatarlist[i] != null)
            {
                avatarlist[i].DestroyModel();
            }
        }
        avatarlist.Clear();
    }
    /// <summary>
    /// Entry i is treated as rank i + 1. It uses the avatar CreateAvatar has just appended, so
    /// avatars must not be added anywhere else during this loop.
    /// </summary>
    public void InitData(ranking.RankingModelResponse dataMsg)
    {
        for (int i = 0, imax = dataMsg.list.Count; i < imax; i++)
        {
            ranking.RankingModelResponse.ModelInfo modelInfo = dataMsg.list[i];
            string fashionBody = string.Empty;
            string fashionWeapon = string.Empty;
            // Fashion items with smalltype 1 supply the weapon mesh and smalltype 2 the body mesh.
            // If several match, the last one wins.
            for (int j = 0, jMax = modelInfo.fashions.Count; j < jMax; j++)
            {
                s_item_info.s_item_info_data data = s_item_info.GetDataById(modelInfo.fashions[j]);
                if (data.smalltype == 1)
                {
                    fashionWeapon = data.mesh;
                }
                else if (data.smalltype == 2)
                {
                    fashionBody = data.mesh;
                }
            }
            Debuger.Log(modelInfo.nickname + " , " + modelInfo.equipment.head);
            // The career is taken from the head item's requireCareer, which must be 1 to 4 for
            // CreateAvatar.
            int career = s_item_info.GetDataById(modelInfo.equipment.head).requireCareer;
            Model avatar = CreateAvatar(career, modelInfo.equipment.head, modelInfo.equipment.chest, modelInfo.equipment.ring,
                          modelInfo.equipment.shoes, modelInfo.equipment.necklace, modelInfo.equipment.weapon, fashionBody, fashionWeapon);

            s_wing_info.s_wing_info_data wingData = s_wing_info.GetDataById(modelInfo.wing_id);
            if (wingData != null)
            {
                ModelFact.CreateWing(wingData.model_id, avatar, career);
            }

            PlayerObject pobj = new PlayerObject(modelInfo.role_id, 0, 1, avatar);
            ObjectContainer.AddPlayerObject(modelInfo.role_id, pobj);

            // server_id links the clicked collider back to the role id that moveOnscene sends.
            ActorCollider collider = avatarlist[avatarlist.Count - 1].baseModel.AddComponent<ActorCollider>();
            collider.server_id = modelInfo.role_id;
            if (ActorBloodFrame.Instance != null)
            {
                int index = avatarlist.Count - 1;
                GameObject ActorBloodObj = ActorBloodFrame.Instance.AddActorBlood(modelInfo.role_id, avatarlist[index].baseModel, 10,1f,0,2.3f);
                ActorBloodFrame.Instance.AddActorName(modelInfo.role_id, avatarlist[index].baseModel, modelInfo.nickname, Color.white, index,0f);
                if (modelInfo.vip > 0)
                {
                    // The VIP level picks the prefab name. Example: vip 3 loads "fx_ui_vip3".
                    GameObject vip = App.game.resMgr.Instantiate("fx_ui_vip" + modelInfo.vip, false) as GameObject;
                    ActorBloodFrame.Instance.AddVip(modelInfo.role_id, avatarlist[index].baseModel, vip);
                }
                // Level, crack and comb titles use the rank position with types 2, 3 and 4. Athena
                // and arena titles use modelInfo.value with type 1.
                switch (RankingUIFrame.Instance.nowType)
                {
                    case ranking.RankingType.LEVEL:
                        string titleName = CommonTools.GetTitleUIPrefabByTypeAndCondition(2, i + 1);
                        if (titleName != null)
                        {
                            ActorBloodFrame.Instance.AddTitle(modelInfo.role_id, titleName);
                        }
                        break;
                    case ranking.RankingType.CRACK:
                        string titleNameCrack = CommonTools.GetTitleUIPrefabByTypeAndCondition(3, i + 1);
                        if (titleNameCrack != null)
                        {
                            ActorBloodFrame.Instance.AddTitle(modelInfo.role_id, titleNameCrack);
                        }
                        break;
                    case ranking.RankingType.COMB:
                        string titleNameComb = CommonTools.GetTitleUIPrefabByTypeAndCondition(4, i + 1);
                        if (titleNameComb != null)
                        {
                            ActorBloodFrame.Instance.AddTitle(modelInfo.role_id, titleNameComb);
                        }
                        break;
                    case ranking.RankingType.ATHENA:
                    case ranking.RankingType.ARENA:
                        string titleNameAthena = CommonTools.GetTitleUIPrefabByTypeAndCondition(1, modelInfo.value);
                        if (titleNameAthena != null)
                        {
                            ActorBloodFrame.Instance.AddTitle(modelInfo.role_id, titleNameAthena);
                        }
                        break;
                }
            }
        }
        // Closes the connecting indicator after all entries are built.
        ConnectingFrame.EndConnect();
    }
    private void captureInputAction(InputAction inputAction)
    {
        switch (inputAction.id)
        {
            // Input id 1 is handled as a one-point click. All other ids are ignored.
            case 1:
                {
                    InputOnePointClickAction touchAction = inputAction as InputOnePointClickAction;
                    moveOnscene(touchAction.screenPos);
                }
                break;
        }
    }
    private void moveOnscene(Vector3 screenPos)
    {
        Camera cam = App.game.guiMgr.UICamera;
        int layermask = 1 << LayerMask.NameToLayer("GUI");
        Ray ray = cam.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0));
        RaycastHit hitInfo = new RaycastHit();
        // The result of Raycast is not checked. A zero hit point, the default of a new RaycastHit,
        // is what counts as no hit.
        Physics.Raycast(ray, out hitInfo, 5000f, layermask);
        // A click that lands on the GUI layer is left to the UI and goes no further.
        if (!hitInfo.point.Equals(Vector3.zero))
            return;

        Camera camera = App.game.sceneMgr.sceneCamera.MainCamera;
        int layermaskPlayer = 1 << LayerMask.NameToLayer("Player");
        Ray camRay = camera.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0));
        RaycastHit camHitInfo = new RaycastHit();
        Physics.Raycast(camRay, out camHitInfo, 5000f, layermaskPlayer);
        if (!camHitInfo.point.Equals(Vector3.zero) && camHitInfo.collider.gameObject.GetComponent<ActorCollider>() != null)
        {
            ActorCollider com = camHitInfo.collider.gameObject.GetComponent<ActorCollider>();
            // Clicking the local user's own avatar sends no request.
            if (com.server_id != App.game.localUserData.UserID)
            {
                MsgProfile.SendProfileInfo(com.server_id);
            }
        }
    }
}
}
