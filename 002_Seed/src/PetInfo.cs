/*
 * Drives the pet detail screen. SetClick switches among six content roots (pet, culture, destiny,
 * evolution, equip list, sacrograph) and moves a shared highlight onto the matching tab button.
 * The same call always clears the equipment highlight. CreateGrowPicItems builds a row of growth
 * sprites from a template that SetGrowPic fills by index. OnDestroy destroys those clones. SetProp
 * formats attribute labels, and rows 7 to 9 are shown as percents.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetInfo : MonoBehaviour {
    public UILabel powerLab;
    public UILabel namelabel;
    public UILabel ranklabel;
    public UISprite followCheck;
    public Transform btnClickEffect;
    public Transform EquipClickEffect;

    public Transform cultureBtnTran;
    public Transform cultureTran;
    public Transform evolutionBtnTran;
    public Transform evolutionTran;
    public Transform petTran;
    public Transform equipListTran;

    public Transform destinyRoot;
    public Transform destinyButton;

    public Transform sacrographRoot;
    public Transform sacrographButton;

    public UILabel[] propLab;
    public GameObject growPic;
    /// <summary>
    /// Four equipment slots. SetEquipEffect indexes into this array, so valid highlight indexes are
    /// 0 to 3.
    /// </summary>
    public PetEquipmentItem[] petEquips = new PetEquipmentItem[4];
    /// <summary>
    /// Holds the sprites cloned by CreateGrowPicItems, in creation order. SetGrowPic and
    /// ClearGrowPicItems rely on it.
    /// </summary>
    public List<UISprite> growPicsList = new List<UISprite>();
    /// <summary>
    /// Horizontal spacing, in local units, between grow sprite clones.
    /// </summary>
    public int offsetPos = 160;

    public string Power
    {
        set{
            powerLab.text = value;
        }
    }
    public string Name
    {
        // Unlike the other properties, Name can be read back from its label.
        get{return namelabel.text;}
        set{
            namelabel.text = value;
        }
    }
    public string Rank
    {
        set{
            ranklabel.text = value;
        }
    }

    // Use this for initialization
    void Awake()
    {
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


    /// <summary>
    /// Clones are parented to the template's own parent, not to this object, and are spaced
    /// offsetPos apart. With the default of 160, clone i sits 160 times i to the right of the
    /// template. The template is then scaled to zero, so only the clones show.
    /// </summary>
    public void CreateGrowPicItems(int count)
    {
        ClearGrowPicItems();
        for (int i = 0; i < count; ++i)
        {
            GameObject item = Instantiate(growPic) as GameObject;
            item.transform.parent = growPic.transform.parent;
            item.transform.localPosition = new Vector3(growPic.transform.localPosition.x +  offsetPos*i,growPic.transform.localPosition.y,0);
            item.transform.localScale = Vector3.one;
            UISprite sprite = item.GetComponent<UISprite>();
            growPicsList.Add(sprite);
        }

        growPic.transform.localScale = Vector3.zero;
    }

    void ClearGrowPicItems()
    {
        for (int i = 0; i < growPicsList.Count; ++i)
        {
            Destroy(growPicsList[i].gameObject);
        }
        growPicsList.Clear();
    }

    public void SetGrowPic(int index, string pic)
    {
        growPicsList[index].spriteName = pic;
    }

    /// <summary>
    /// The clones live under the template's parent, not under this object, so they are destroyed
    /// here explicitly.
    /// </summary>
    void OnDestroy()
    {
        ClearGrowPicItems();
    }

    public void SetFollow(bool isFollow)
    {
        followCheck.enabled = isFollow;
    }

    public void SetProp(int index, int val)
    {
        // Rows 7, 8 and 9 hold tenths and are shown with one decimal place, so 125 becomes
        // "12.5%". Every other row is shown as the plain integer.
        if (index == 7 || index == 8 || index == 9)
        {
            propLab[index].text = string.Format("{0:F1}%",val/10f);
        }
        else
        {
            propLab[index].text = val.ToString();
        }
    }

    /// <summary>
    /// Each case shows exactly one content root and scales the other five to zero. For tabs 1, 2, 3
    /// and 5, the click effect is moved onto that tab's button. Tabs 0 and 4 hide it. An unknown
    /// index changes nothing here.
    /// </summary>
    public void SetClick(int index)
    {
        switch (index)
        {
            case 0:
                btnClickEffect.localScale = Vector3.zero;
                petTran.localScale = Vector3.one;
                cultureTran.localScale = Vector3.zero;
                evolutionTran.localScale = Vector3.zero;
                equipListTran.localScale = Vector3.zero;
                destinyRoot.localScale = Vector3.zero;
                sacrographRoot.localScale = Vector3.zero;

                break;
            case 1:
                btnClickEffect.localScale = Vector3.one;
                btnClickEffect.position = cultureBtnTran.position;
                petTran.localScale = Vector3.zero;
                cultureTran.localScale = Vector3.one;
                evolutionTran.localScale = Vector3.zero;
                equipListTran.localScale = Vector3.zero;
                destinyRoot.localScale = Vector3.zero;
                sacrographRoot.localScale = Vector3.zero;
                break;
            case 2:
                btnClickEffect.localScale = Vector3.one;
                btnClickEffect.position = destinyButton.position;
                petTran.localScale = Vector3.zero;
                cultureTran.localScale = Vector3.zero;
                evolutionTran.localScale = Vector3.zero;
                equipListTran.localScale = Vector3.zero;
                destinyRoot.localScale = Vector3.one;
                sacrographRoot.localScale = Vector3.zero;
                break;
            case 3:
                btnClickEffect.localScale = Vector3.one;
                btnClickEffect.position = evolutionBtnTran.position;
                petTran.localScale = Vector3.zero;
                cultureTran.localScale = Vector3.zero;
                evolutionTran.localScale = Vector3.one;
                equipListTran.localScale = Vector3.zero;
                destinyRoot.localScale = Vector3.zero;
                sacrographRoot.localScale = Vector3.zero;
                break;
            case 4:
                btnClickEffect.localScale = Vector3.zero;
                petTran.localScale = Vector3.zero;
                cultureTran.localScale = Vector3.zero;
                evolutionTran.localScale = Vector3.zero;
                equipListTran.localScale = Vector3.one;
                destinyRoot.localScale = Vector3.zero;
                sacrographRoot.localScale = Vector3.zero;
                break;
            case 5:
                btnClickEffect.localScale = Vector3.one;
                petTran.localScale = Vector3.zero;
                cultureTran.localScale = Vector3.zero;
                evolutionTran.localScale = Vector3.zero;
                equipListTran.localScale = Vector3.zero;
                destinyRoot.localScale = Vector3.zero;
                sacrographRoot.localScale = Vector3.one;
                // For this tab the position is set after the roots are toggled. Because it is
                // still before the break, the result matches the other cases.
                btnClickEffect.position = sacrographButton.position;
                break;
            default:
                break;
        }

        // Runs for every index, including the default case, so switching tabs always hides the
        // equipment highlight.
        SetEquipEffect(-1);
    }

    /// <summary>
    /// -1 hides the equipment highlight. Any other index moves it to that slot's world position, so
    /// the index must be within petEquips.
    /// </summary>
    public void SetEquipEffect(int index)
    {
        if (index == -1)
        {
            EquipClickEffect.localScale = Vector3.zero;
        }
        else
        {
            EquipClickEffect.localScale = Vector3.one;
            EquipClickEffect.position = petEquips[index].transform.position;
        }
    }
}
