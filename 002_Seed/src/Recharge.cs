/*
 * Drives a recharge panel. It clones item rows from a hidden template, keeps one model each in the
 * current and next slots, and shows experience as a label and a bar. Rows are tracked through the
 * RechargeItem on each clone's "bg" child, which is why ClearItems destroys that component's
 * parent. Clear resets the labels, hides the bar and removes every row.
 */
using UnityEngine;
using System.Collections.Generic;

public class Recharge : MonoBehaviour
{
    public GameObject currentV;
    public GameObject nextV;
    public GameObject CopyItem;
    public UILabel expvalue;
    public UISprite progressExpBar;
    public UILabel needrechargenum;
    private GameObject cv;
    private GameObject nv;
    private List<RechargeItem> itemlist = new List<RechargeItem>();

	#region Singleton
	public static Recharge Instance = null;
	void Awake(){Instance = this;CopyItem.transform.localScale = new Vector3(0, 0, 0);}
	#endregion Singleton
	// Use this for initialization
	void Start () {
		
	}
	
	public void ClearItems()
	{
        for (var i = 0; i < itemlist.Count; i++)
        {
            // The RechargeItem sits on the "bg" child, so its parent is the cloned row itself;
            // DestroyImmediate removes it at once rather than at the end of the frame.
            DestroyImmediate(itemlist[i].transform.parent.gameObject);
        }
        itemlist.Clear();
	}

	public void AddItem(int index, Vector3 v3, LOGOTYPE logotype,
                            string icontexturename, string name, string price, string logotext, DESCTYPE desctype, int num1, int num2)
	{
	    var itemObj = (GameObject)Instantiate(CopyItem); ;
		itemObj.transform.parent = CopyItem.transform.parent;
		itemObj.transform.localScale = new Vector3(1, 1, 1);
        // Each row shares the template's parent and is placed at the template's own position plus
        // v3.
        itemObj.transform.localPosition = CopyItem.transform.localPosition + v3;
        var itembg = itemObj.transform.FindChild("bg");
        var item = itembg.GetComponent<RechargeItem>();
        itemlist.Add(item);
        item.init(index.ToString(), name, price, icontexturename, logotype, logotext, desctype, num1, num2);
	}

	public void init()
	{
		
	}

    public void SetCurrentVIPPic(GameObject currentVipObj)
    {
        // Only one model is kept per slot: the previous one is destroyed before the new one is
        // attached.
        if (null != cv)
        {
            DestroyImmediate(cv);
        }
        currentVipObj.transform.parent = currentV.transform;
        currentVipObj.transform.localScale = new Vector3(1, 1, 1);
        currentVipObj.transform.localPosition = Vector3.zero;
        int layer = LayerMask.NameToLayer("GUIModel");
        // Passing true includes inactive children, so every part of the model moves to the
        // "GUIModel" layer.
        Transform[] ts = currentVipObj.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in ts)
        {
            t.gameObject.layer = layer;
        }
        cv = currentVipObj;
		GUIModel guiModel = cv.transform.parent.GetComponent<GUIModel>();
		if(null != guiModel)
		{
			guiModel.UpCount = 0;
		}
    }

    public void SetNextPic(GameObject nextVipObj)
    {
        if (null != nv)
        {
            DestroyImmediate(nv);
        }
        nextVipObj.transform.parent = nextV.transform;
        nextVipObj.transform.localScale = new Vector3(1, 1, 1);
        nextVipObj.transform.localPosition = Vector3.zero;
        int layer = LayerMask.NameToLayer("GUIModel");
        Transform[] ts = nextVipObj.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in ts)
        {
            t.gameObject.layer = layer;
        }
        nv = nextVipObj;
		GUIModel guiModel = nv.transform.parent.GetComponent<GUIModel>();
		if(null != guiModel)
		{
			guiModel.UpCount = 0;
		}
    }

    public void SetNeedRechargeNum(int nValue)
    {
        needrechargenum.text = nValue.ToString();
    }

    public void Clear()
    {
        expvalue.text = "0/0";
        needrechargenum.text = "";
        progressExpBar.enabled = false;
        ClearItems();
    }

    public void SetExp(int val, int max)
    {
        if (expvalue != null && progressExpBar != null)
        {
            // The cast makes this a float division: 30 of 120 gives 0.25, not 0.
            var percent = (float)val / max;
            // With nothing gained, the bar is hidden rather than sized from a zero percent.
            if (val == 0)
            {
                progressExpBar.enabled = false;
            }
            else
            {
                progressExpBar.enabled = true;
                // Requires a PercentToVal on the bar, which turns the percent into a width.
                int v = (int)progressExpBar.transform.GetComponent<PercentToVal>().GetVal(percent);
                progressExpBar.width = v;
            }
            
            expvalue.text = val.ToString() + "/" + max.ToString();
        }
    }
}
