/*
 * Plays the reveal animation for single and ten-item treasure pulls. CreateItems clones hidden
 * result items. PlayTen and PlayOne only raise a flag on their first call, and Update runs them
 * for real on the next frame, then clears the flag. Each item is moved and scaled by iTween with
 * an OnMoveComplete completion message. OnMoveComplete(index) finishes that item, reveals the
 * confirm buttons after the last item, and starts the move for the next index, so items come out
 * in list order.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetOpenTreasureEffect : MonoBehaviour 
{
    public delegate void PlayOneMusic();
    public delegate void PlayTenMusic();

    public static PetOpenTreasureEffect Instance = null;
    public Transform endPos;
    public Transform[] Poses;
    public GameObject CopyItem;
    public GameObject oneEffect;

    public Transform oneConfirmBtn;
    public Transform oneBtn;

    public Transform tenConfirmBtn;
    public Transform tenBtn;

    public Transform tenTran;
    public Transform oneTran;

    /// <summary>
    /// Result items in creation order. Index i flies to Poses[i] in the ten-pull, so Poses needs at
    /// least as many entries as there are items.
    /// </summary>
    public List<PetOpenTreasureEffectItem> EffectItemsList = new List<PetOpenTreasureEffectItem>();

    public PlayOneMusic playOneMusic;
    public PlayTenMusic playTenMusic;
    /// <summary>
    /// The three flags below carry a PlayTen or PlayOne request, and the mode of a single pull,
    /// from the public call to the next Update.
    /// </summary>
    bool isPlayTen = false;
    bool isPlayOne = false;
    bool isPlayOneMode = false;


    public Transform oneModelTran;
    public GUIModel model;
    public UILabel onePetResNum;
    public DynamicTexture onePetResIcon;

    public Transform oneHasModeTran;
    public Transform tenHasModeTran;
    public string OnePetResNum
    {
        set{
            onePetResNum.text = value;
        }
    }

    public UILabel onePetName;
    public string OnePetName
    {
        set{
            onePetName.text = value;
        }
    }

    public UILabel oneCostNum;
    public UILabel tenCostNum;
    public string OneCostNum
    {
        set{
            oneCostNum.text = value;
        }
    }
    public string TenCostNum
    {
        set{
            tenCostNum.text = value;
        }
    }

    public UISprite oneCostIcon;
    public UISprite tenCostIcon;
    public string OneCostIcon
    {
        set{
            oneCostIcon.spriteName = value;
        }
    }
    public string TenCostIcon
    {
        set{
            tenCostIcon.spriteName = value;
        }
    }

    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Requests are checked once per frame, and each is cleared straight after it runs, so one
        // request plays once.
        if (isPlayTen)
        {
            PlayTen();
            isPlayTen = false;
        }
        if (isPlayOne)
        {
            PlayOne(isPlayOneMode);
            isPlayOne = false;
        }
	}

    /// <summary>
    /// Clones start at scale zero at the local origin, so they stay invisible until a tween scales
    /// them to one. Each clone's button Tag and ItemIndex carry its list index.
    /// </summary>
    public void CreateItems(int count)
    {
        ClearItems();
        for (int i = 0; i < count; ++i)
        {
            GameObject item = Instantiate(CopyItem) as GameObject;
            item.transform.parent = CopyItem.transform.parent;
            item.transform.localScale = Vector3.zero;
            item.transform.localPosition = Vector3.zero;
            PetOpenTreasureEffectItem effectItem = item.GetComponent<PetOpenTreasureEffectItem>();
            effectItem.ItemIndex = i;
            effectItem.GetComponent<NGUIButtonEvent>().Tag = i.ToString();
            effectItem.name = "item_" + i.ToString();
            EffectItemsList.Add(effectItem);
        }

        CopyItem.transform.localScale = Vector3.zero;
    }

    void OnDestroy()
    {
        ClearItems();
    }

    /// <summary>
    /// Also hides all four confirm and retry buttons, so they only reappear once OnMoveComplete
    /// reaches the end of the new set.
    /// </summary>
    void ClearItems()
    {
        tenConfirmBtn.localScale = Vector3.zero;
        tenBtn.localScale = Vector3.zero;
        oneConfirmBtn.localScale = Vector3.zero;
        oneBtn.localScale = Vector3.zero;
        for (int i = 0; i < EffectItemsList.Count; ++i)
        {
            Destroy(EffectItemsList[i].gameObject);
        }
        EffectItemsList.Clear();
    }

    public PetOpenTreasureEffectItem GetItem(int index)
    {
        return EffectItemsList[index];
    }

    /// <summary>
    /// On the first call the flag is only set and the method returns. Update calls it again on the
    /// next frame, when the flag is set, and the animation then starts with item 0.
    /// </summary>
    public void PlayTen()
    {
        if (!isPlayTen)
        {
            isPlayTen = true;
            return;
        }
        tenTran.localScale = Vector3.one;
        oneTran.localScale = Vector3.zero;
        oneEffect.SetActive(false);
        // Only item 0 is tweened here. The later items are started one by one in OnMoveComplete.
        // iTween sends the oncomplete message to the GameObject being animated.
        iTween.MoveTo(EffectItemsList[0].gameObject, iTween.Hash("position", Poses[0].position,"islocal",false,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","OnMoveComplete"));
        iTween.ScaleTo(EffectItemsList[0].gameObject,iTween.Hash("scale",Vector3.one,"islocal",true,"time",0.2f,"easetype",iTween.EaseType.linear));
        // This is called once here. OnMoveComplete calls it again for each later item it starts.
        if (null != playTenMusic)
        {
            playTenMusic();
        }
    }


    public void SetOnePetResEnable(bool isEnable)
    {
        if (isEnable)
        {
            oneHasModeTran.localScale = Vector3.one;
        }
        else
        {
            oneHasModeTran.localScale = Vector3.zero;
        }
    }

    public void SetTenPetResEnable(bool isEnable)
    {
        if (isEnable)
        {
            tenHasModeTran.localScale = Vector3.one;
        }
        else
        {
            tenHasModeTran.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Uses the same one-frame deferral as PlayTen, and stores isMode so that Update can pass it
    /// back.
    /// </summary>
    public void PlayOne(bool isMode)
    {
        if (!isPlayOne)
        {
            isPlayOne = true;
            isPlayOneMode = isMode;
            return;
        }
        oneTran.localScale = Vector3.one;
        tenTran.localScale = Vector3.zero;
        oneEffect.SetActive(true);
        // In model mode only the model root is shown. No tween, oncomplete message or music is
        // started for item 0.
        if (isMode)
        {
            oneModelTran.localScale = Vector3.one;
        }
        else
        {
            oneModelTran.localScale = Vector3.zero;
            // Moves item 0 to endPos over 0.75 seconds with an ease-out, rather than to a grid
            // slot.
            iTween.MoveTo(EffectItemsList[0].gameObject, iTween.Hash("position", endPos.position,"islocal",false,"time",0.75f,"easetype",iTween.EaseType.easeOutQuad,"oncomplete","OnMoveComplete"));
            iTween.ScaleTo(EffectItemsList[0].gameObject,iTween.Hash("scale",Vector3.one,"islocal",false,"time",0.75f,"easetype",iTween.EaseType.linear));
            if (null != playOneMusic)
            {
                playOneMusic();
            }
        }

        
    }
    

    public void OnMoveComplete(int index)
    {
        // The extra effect and the shake are applied only to items flagged NeedEffectBg. The title
        // is always shown, and the resource display follows NeedRes.
        if (EffectItemsList[index].NeedEffectBg)
        {
            EffectItemsList[index].SetEffectEnable(true);
            iTween.ShakeScale(EffectItemsList[index].gameObject, new Vector3(0.1f, 0.1f, 0.1f), 0.2f);
        }
        EffectItemsList[index].SetTitleEnable(true);
        EffectItemsList[index].SetPetResEnable(EffectItemsList[index].NeedRes);
        // A single item has its title moved to y -135 and gets the one-pull buttons. With more
        // items, only the last index, for example 9 of 10, reveals the ten-pull buttons.
        if (1 == EffectItemsList.Count)
        {
            Vector3 pos =  EffectItemsList[index].title.transform.localPosition;
            pos.y = -135;
            EffectItemsList[index].title.transform.localPosition = pos;
            oneConfirmBtn.localScale = Vector3.one;
            oneBtn.localScale = Vector3.one;
        }
        else if (index + 1 == EffectItemsList.Count)
        {
            tenConfirmBtn.localScale = Vector3.one;
            tenBtn.localScale = Vector3.one;
        }
        // Clears the item's rotation and turns off RotateInCircle, so the item rests upright once
        // it has arrived.
        EffectItemsList[index].transform.localEulerAngles = Vector3.zero;
        RotateInCircle ric =  EffectItemsList[index].GetComponent<RotateInCircle>();
        ric.enabled = false;
        // Starts the next item with the same 0.2-second move, scale and completion message. This
        // continues the chain until index + 1 reaches the list count.
        if (index + 1 < EffectItemsList.Count)
        {
             iTween.MoveTo(EffectItemsList[index+1].gameObject, iTween.Hash("position", Poses[index + 1 ].position,"islocal",false,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","OnMoveComplete"));
             iTween.ScaleTo(EffectItemsList[index+1].gameObject,iTween.Hash("scale",Vector3.one,"islocal",true,"time",0.2f,"easetype",iTween.EaseType.linear));
            if (null != playTenMusic)
            {
                playTenMusic();
            }
        }
    }
}
