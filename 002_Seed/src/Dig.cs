/*
 * Drives the dig screen. Awake scales the background and the work-site layer to the screen, then
 * SetWorkShow, SetWorkerMenu and SetPetMenu clone templates for work sites, worker slots and pets
 * from DigUIInfo data. Slots and pets refer to each other by list index, a slot's index in a pet's
 * workBoxId and a pet's index in a slot's petBoxId, and SelectPet keeps both sides in step.
 * SetWorkShow must run before SetWorkerMenu, because each slot's SetInfo looks up its site in
 * WorkShowList. ShowReward lays out reward items and plays a chained tween that pops them in one
 * by one.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dig : MonoBehaviour
{
    public UILabel timeLab;
    public UISprite timeBarSpr;
    private float baseTimeBarWidth;

    public Transform bgTra;

    public Transform menuTra;
    public UILabel fightLab;
    public GameObject copyWorkButtonItem;
    public GameObject copyPet;
    public Transform petMenuTra;
    public UIPanelController petCol;
    public GameObject copyReward;
    public Transform closeBoxTra;
    public GameObject closeBoxEffect;
    public Transform openBoxTra;
    public GameObject openBoxEffect;
    public GameObject copyWorkShow;
    public UIRoot root;

    private float itemActiveWidthSize;
    private float itemActiveHeightSize;
    private Vector3 copyWorkButtonBasePos = new Vector3(-422, -2, 0);
    private float copyWorkButtonSpacing = 115f;
    /// <summary>
    /// A slot's index in workerList equals its button tag and the workBoxId its pet stores; a pet's
    /// index in petList equals its tag and the slot's petBoxId.
    /// </summary>
    private List<DigWorkerButton> workerList = new List<DigWorkerButton>();
    private float copyPetSpacing = 115f;
    private List<DigPet> petList = new List<DigPet>();
    public GameObject openBoxObj;
    public UILabel[] rewardTimeLab = new UILabel[2];
    private float itemSpacing = 125f;
    public Transform getRewardButton;
    private List<GameObject> rewardObjList = new List<GameObject>();
    private List<DigWorkShow> workShowList = new List<DigWorkShow>();

    private Vector2 bgDefaultSize = new Vector2(1136, 640);
    public static Dig Instance = null;
    public List<DigWorkShow> WorkShowList
    {
        get
        {
            return workShowList;
        }
    }
    void Awake()
    {
        Instance = this;
        // Converts the screen to UI units at the root's active height, then applies the camera
        // size factor. Example: a 1920x1080 screen with activeHeight 640 and factor 1 gives a
        // width of about 1137.8 and a height of 640.
        float width = Screen.width * ((float)root.activeHeight / Screen.height);
        float height = root.activeHeight;
        width *= Seed.App.game.guiMgr.CameraSize;
        height *= Seed.App.game.guiMgr.CameraSize;
        // Ratios against the 1136x640 reference background, used to scale work-site positions; the
        // width ratio carries an extra 1.1833333 factor.
        itemActiveWidthSize = width / bgDefaultSize.x * 1.1833333f;
        itemActiveHeightSize = height / bgDefaultSize.y * 1f;

        // Templates are hidden by scaling them to zero; clones get their own scale later.
        copyWorkButtonItem.transform.localScale = Vector3.zero;
        copyPet.transform.localScale = Vector3.zero;
        copyReward.transform.localScale = Vector3.zero;
        // The work-site layer's position is scaled by the same screen ratios as the background.
        copyWorkShow.transform.parent.transform.localPosition = new Vector3(copyWorkShow.transform.parent.transform.localPosition.x * (width / bgDefaultSize.x), copyWorkShow.transform.parent.transform.localPosition.y * (height / bgDefaultSize.y), 0);

        bgTra.localScale = new Vector3(width / bgDefaultSize.x, height / bgDefaultSize.y, 1);

        // With the default newId of -1 this hides the menu without indexing workerList, which is
        // still empty at this point.
        ShowPetMenu(false);
    }
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void SetFiaght(int fight)
    {
        fightLab.text = fight.ToString();
    }
    public void SetTime(string time, float rate)
    {
        timeLab.text = time;
        timeBarSpr.fillAmount = rate;
    }
    /// <summary>
    /// Opening needs a valid newId; an oldId other than -1 is unselected first. Closing unselects
    /// newId if one is given. Opening also re-lays the pet list, so pets that have just started
    /// work drop out of it.
    /// </summary>
    public void ShowPetMenu(bool isShow, int newId = -1, int oldId = -1)
    {
        if (isShow)
        {
            petMenuTra.localScale = Vector3.one;
            if (oldId > -1)
            {
                workerList[oldId].SelectButton(false);
            }
            workerList[newId].SelectButton(true);
            ArrangementPetMenuList();
        }
        else
        {
            petMenuTra.localScale = Vector3.zero;
            if (newId > -1)
            {
                workerList[newId].SelectButton(false);
            }
        }
    }
    /// <summary>
    /// Lays out idle pets in a row copyPetSpacing apart and hides working pets by scaling them to
    /// zero. Each idle pet after the eighth lowers petCol.bottom by 115. Example: 10 idle pets sit
    /// at x 0 to 1035 and set bottom to -230.
    /// </summary>
    void ArrangementPetMenuList()
    {
        petCol.bottom = 0;
        int count = 0;
        for (int i = 0; i < petList.Count; i++)
        {
            if (!petList[i].isWork)
            {
                petList[i].gameObject.transform.localScale = Vector3.one;
                petList[i].gameObject.transform.localPosition = Vector3.zero + new Vector3(count * copyPetSpacing, 0, 0);
                if (count > 7)
                {
                    petCol.bottom -= 115;
                }
                count++;
            }
            else
            {
                petList[i].gameObject.transform.localScale = Vector3.zero;
            }
        }
    }
    public void SetWorkerMenu(List<DigUIInfo.WorkButton> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            GameObject item = Instantiate(copyWorkButtonItem) as GameObject;
            item.name = "workButton" + i;
            item.transform.parent = menuTra;
            item.transform.localScale = Vector3.one;
            // Slots run rightward from (-422, -2) in steps of 115; slot i also gets i as its
            // button tag.
            item.transform.localPosition = copyWorkButtonBasePos + new Vector3(i * copyWorkButtonSpacing, 0, 0);
            DigWorkerButton button = item.GetComponent<DigWorkerButton>();
            button.SetInfo(list[i].workerIcon, list[i].workerBg, list[i].tip, list[i].isLock, list[i].petBoxId, i, list[i].workShowId);
            workerList.Add(button);
        }
    }
    public void SetPetMenu(List<DigUIInfo.Pet> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            GameObject item = Instantiate(copyPet) as GameObject;
            item.name = "pet" + i;
            // Clones are parented without a scale or position; ArrangementPetMenuList, called
            // after the loop, places and shows them.
            item.transform.parent = petCol.trans;
            DigPet pet = item.GetComponent<DigPet>();
            pet.SetInfo(list[i].icon, list[i].bg, list[i].fight, i);
            pet.SetWork(list[i].isWork, list[i].workBoxId);
            petList.Add(pet);
        }
        ArrangementPetMenuList();
    }
    public void SetWorkShow(List<DigUIInfo.WorkShow> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            GameObject item = Instantiate(copyWorkShow) as GameObject;
            item.transform.parent = copyWorkShow.transform.parent;
            item.transform.localScale = Vector3.one;
            // Data positions are in reference-background units and are scaled by the ratios from
            // Awake.
            item.transform.localPosition = new Vector3(list[i].pos.x * itemActiveWidthSize, list[i].pos.y * itemActiveHeightSize, 0);
            DigWorkShow com = item.GetComponent<DigWorkShow>();
            com.baseBg.SetTexture("wb_kuangjing");
            com.baseFlag.SetTexture("wb_zhishipai");
            // Every site starts idle; worker slots set the real state later through SetInfo.
            com.SetState(false);
            workShowList.Add(com);
        }
    }
    /// <summary>
    /// Puts pet petBoxId into slot workBoxId. If the pet is already there nothing happens.
    /// Otherwise the pet's previous slot is emptied, any pet already in the target slot is
    /// released, and then the slot and pet are linked both ways. Example: pet 2 in slot 0, moved to
    /// slot 1 holding pet 5, empties slot 0, frees pet 5 and links pet 2 with slot 1.
    /// </summary>
    public void SelectPet(int petBoxId, int workBoxId)
    {
        int temp = petList[petBoxId].workBoxId;
        if (temp == workBoxId)
        {
            return;
        }
        else if (temp >= 0 && temp != workBoxId)
        {
            workerList[temp].SetPet(false);
        }
        if (workerList[workBoxId].petBoxId >= 0)
        {
            petList[workerList[workBoxId].petBoxId].SetWork(false);
        }
        workerList[workBoxId].SetPet(true, petBoxId, petList[petBoxId].iconSpr.TextureName, petList[petBoxId].bgSpr.spriteName);
        petList[petBoxId].SetWork(true, workBoxId);
    }



    /// <summary>
    /// Shows the closed box with the same time text on every reward time label.
    /// </summary>
    public void ShowBox(string time)
    {
        for (int i = 0; i < rewardTimeLab.Length; i++)
        {
            rewardTimeLab[i].text = time;
        }
        closeBoxTra.localScale = Vector3.one;
        closeBoxEffect.SetActive(true);
        closeBoxEffect.GetComponent<GUIModel>().UpCount = 0;
    }
    public void HideBox()
    {
        closeBoxTra.localScale = Vector3.zero;
        closeBoxEffect.SetActive(false);
    }
    /// <summary>
    /// Centers the reward row on x = 0 with itemSpacing 125. Odd counts start at -(n/2) * 125, so 3
    /// items sit at -125, 0 and 125. Even counts start at -62.5 - (n/2 - 1) * 125, so 2 items sit
    /// at -62.5 and 62.5.
    /// </summary>
    public void ShowReward(List<DigUIInfo.Reward> rList)
    {
        int numb = rList.Count;
        Vector3 pos = Vector3.zero;
        if (numb % 2 == 0)
        {
            pos = new Vector3(-itemSpacing / 2, 0, 0);
        }
        if (numb % 2 == 1)
        {
            pos -= new Vector3((numb / 2) * itemSpacing, 0, 0);
        }
        else
        {
            pos -= new Vector3((numb / 2 - 1) * itemSpacing, 0, 0);
        }
        // Earlier rewards are destroyed before new ones are cloned, so repeated calls don't stack
        // items.
        for (int i = 0; i < rewardObjList.Count; i++)
        {
            Destroy(rewardObjList[i]);
        }
        rewardObjList.Clear();
        for (int i = 0; i < numb; i++)
        {
            GameObject item = Instantiate(copyReward) as GameObject;
            item.transform.parent = copyReward.transform.parent;
            item.name = "reward" + i;
            // Items start at zero scale and stay hidden until RewardEffect2 pops each one in.
            item.transform.localScale = Vector3.zero;
            item.transform.localPosition = pos + new Vector3(itemSpacing * i, 0, 0);
            item.GetComponent<DigReward>().SetInfo(rList[i].icon, rList[i].bg, rList[i].name, rList[i].numb, rList[i].fragment, rList[i].itemId, rList[i].itemType);
            rewardObjList.Add(item);
        }
        openBoxTra.localScale = Vector3.one;
        openBoxEffect.SetActive(true);
        openBoxEffect.GetComponent<GUIModel>().UpCount = 0;
        RewardEffect1();
    }
    /// <summary>
    /// First step of the reward animation: lifts the open box to local (0, 55) over 0.75 s, then
    /// calls RewardEffect2 with index 0 on this object.
    /// </summary>
    void RewardEffect1()
    {
        iTween.MoveTo(openBoxObj, iTween.Hash(
                  "position", new Vector3(0, 55, 0),
                  "islocal", true,
                  "time", 0.75f,
                  "easetype", iTween.EaseType.easeInQuad,
                  "oncomplete", "RewardEffect2",
                  "onCompleteParams", 0,
                  "oncompletetarget", gameObject
              ));
    }
    /// <summary>
    /// Pops reward id from double size to normal over 0.2 s and, on completion, calls itself with
    /// the next index. Once id passes the last reward, it shows the collect button instead. The
    /// index is incremented inline while the hash is built.
    /// </summary>
    void RewardEffect2(int id)
    {
        if (id >= rewardObjList.Count)
        {
            RewardEffect3();
            return;
        }
        rewardObjList[id].transform.localScale = Vector3.one * 2;
        iTween.ScaleTo(rewardObjList[id], iTween.Hash(
                 "scale", Vector3.one,
                 "islocal", true,
                 "time", 0.2f,
                 "easetype", iTween.EaseType.easeInOutExpo,
                 "oncomplete", "RewardEffect2",
                 "onCompleteParams", id = id + 1,
                 "oncompletetarget", gameObject
             ));
    }
    void RewardEffect3()
    {
        getRewardButton.localScale = Vector3.one;
    }

    /// <summary>
    /// Only the open box and its effect are hidden; the reward clones stay until the next
    /// ShowReward replaces them.
    /// </summary>
    public void HideReward()
    {
        openBoxTra.localScale = Vector3.zero;
        openBoxEffect.SetActive(false);
    }
}
