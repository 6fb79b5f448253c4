/*
 * Drives the pet evolution panel, with one setter per widget: condition badge, current and next
 * names, icon borders and icons, cost resources and attribute rows. SetTopEvolution swaps between
 * the "can evolve" and "top evolution" roots. SetProp keeps the last value shown for each
 * attribute row in propDic, so each later call can pass both the new and old values to SetNumber.
 * The last row of propLab and propAddLab holds a value stored in tenths and shown as a percent.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetEvolution : MonoBehaviour {

    /// <summary>
    /// Maps an attribute row index to the last value written by SetProp. An entry present means the
    /// next SetProp call for that row has an old value to compare against.
    /// </summary>
    public Dictionary<int, int> propDic = new Dictionary<int, int>();

	public UILabel ConditionLab;
    public UISprite conditionState;
    public UILabel CurName;
    public UILabel NextName;
    public UISprite CurIconBg;
    public UISprite NextIconBg;
    public DynamicTexture CurIcon;
    public DynamicTexture NextIcon;
    public Transform CanEvolutionTran;
    public Transform TopEvolutionTran;

    //消耗资源
    public DynamicTexture[] resIcon;
    public UISprite[] resBg;
    public UILabel[] resNum;
    public Transform[] resTran;

    public UILabel[] propLab;
    public UILabel[] propAddLab;
    public UISprite[] propAddArrow;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnDestroy()
    {
        propDic.Clear();
    }

    public void SetCondition(bool enough)
    {
        if (enough)
        {
            conditionState.spriteName = "cwjh_dacheng";
        }
        else
        {
            conditionState.spriteName = "cwjh_weidacheng";
        }
    }

    public void SetNameState(string curName, string nextName)
    {
        CurName.text = curName;
        NextName.text = nextName;
    }

    public void SetIconBorderState(string curIconQ, string nextIconQ)
    {
        CurIconBg.spriteName = curIconQ;
        NextIconBg.spriteName = nextIconQ;
    }

    public void SetIconState(string curIcon, string nextIcon)
    {
        CurIcon.SetTexture(curIcon);
        NextIcon.SetTexture(nextIcon);
    }

    /// <summary>
    /// Only one of the two roots is visible at a time; it is hidden by scaling it to zero rather
    /// than by deactivating it.
    /// </summary>
    public void SetTopEvolution(bool isTop)
    {
        if (isTop)
        {
            TopEvolutionTran.localScale = Vector3.one;
            CanEvolutionTran.localScale = Vector3.zero;
        }
        else
        {
            TopEvolutionTran.localScale = Vector3.zero;
            CanEvolutionTran.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// resIcon, resBg and resNum are indexed together, so each must have a slot at index.
    /// </summary>
    public void SetResInfo(int index, string icon, string iconBg, string num)
    {
        resIcon[index].SetTexture(icon);
        resBg[index].spriteName = iconBg;
        resNum[index].text = num;
    }

    /// <summary>
    /// Shows the first count resource slots and hides the rest. For example, with 4 slots and count
    /// 2, slots 0 and 1 get scale one and slots 2 and 3 get scale zero. A count above
    /// resTran.Length fails in the first loop.
    /// </summary>
    public void SetResCount(int count)
    {
        for (int i = 0; i < count; ++i)
        {
            resTran[i].localScale = Vector3.one;
        }
        for (int i = count; i < resTran.Length;++i)
        {
            resTran[i].localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// On the first call for an index, the label text is written directly and the value is stored.
    /// Later calls pass the new value and the stored one to SetNumber, then replace the stored
    /// value.
    /// </summary>
    public void SetProp(int index, int val)
    {
        if (propDic.ContainsKey(index))
        {
            // The last row is stored in tenths and shown as whole percent with integer division,
            // so 125 becomes 12 and 128 also becomes 12.
            if (propLab.Length - 1 == index)
            {
                propLab[index].SetNumber(val / 10, propDic[index] / 10, "#%");
            }
            else
            {
                propLab[index].SetNumber(val, propDic[index], string.Empty);
            }
            
            propDic[index] = val;
        }
        else
        {
            propDic.Add(index, val);

            if (propLab.Length - 1 == index)
            {
                propLab[index].text = (val / 10).ToString() + "%";
            }
            else
            {
                propLab[index].text = val.ToString();
            }  
        }
    }

    /// <summary>
    /// A zero bonus clears the label. Any other value is wrapped in an NGUI colour tag, and the
    /// last row uses the same tenths-to-percent rule as SetProp, so 55 shows as 5%.
    /// </summary>
    public void SetAddProp(int index, int addVal)
    {
        if (0 == addVal)
        {
            propAddLab[index].text = string.Empty;
        }
        else
        {
            if (propAddLab.Length - 1 == index)
            {
                propAddLab[index].text = "[4eff00]" + (addVal / 10).ToString() + "%[-]";
            }
            else
            {
                propAddLab[index].text = "[4eff00]" + addVal.ToString() + "[-]";
            } 
        }
    }

    /// <summary>
    /// propAddArrow is read at the same index as propAddLab, so it must be at least as long. Null
    /// arrow slots are skipped, which lets rows exist without an arrow.
    /// </summary>
    public void ShowAddProp(bool isShow)
    {
        if (isShow)
        {
            for (int i = 0; i < propAddLab.Length; ++i)
            {
                propAddLab[i].transform.localScale = Vector3.one;

                if(null != propAddArrow[i])
                {
                    propAddArrow[i].enabled = true;
                } 
            }
        }
        else
        {
            for (int i = 0; i < propAddLab.Length; ++i)
            {
                propAddLab[i].transform.localScale = Vector3.zero;

                if (null != propAddArrow[i])
                {
                    propAddArrow[i].enabled = false;
                } 
            }
        }
    }
}
