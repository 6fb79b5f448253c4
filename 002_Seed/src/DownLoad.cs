/*
 * Manages a list of download rows cloned from a template and keyed by an id the caller supplies;
 * progress and button updates for unknown ids are ignored.
 */
using System.Collections.Generic;
using UnityEngine;

public class DownLoad : MonoBehaviour
{
    public static DownLoad Instance = null;
    public GameObject CopyItem;
    Dictionary<int, DownLoadItem> itemDic = new Dictionary<int, DownLoadItem>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        ClearItems();
    }

    public void ClearItems()
    {
        foreach (DownLoadItem ite in itemDic.Values)
        {
            // DestroyImmediate removes the row objects at once rather than at the end of the
            // frame.
            DestroyImmediate(ite.gameObject);
        }
        itemDic.Clear();
    }

    public void AddItem(int index, Vector3 v3,string name,int nStatus)
    {
        GameObject item = Instantiate(CopyItem) as GameObject;
        item.SetActive(true);
        item.transform.parent = CopyItem.transform.parent;
        item.transform.localScale = new Vector3(1f, 1f, 1f);
        // Rows are placed at offset v3 from the template, and an index already in the dictionary
        // is overwritten by the new row.
        item.transform.localPosition = CopyItem.transform.localPosition + v3;
        DownLoadItem itemCom = item.GetComponent<DownLoadItem>();
        itemDic[index] = itemCom;
        // The index string becomes the tag of both buttons, so clicks map back to this row.
        itemCom.init(index.ToString(),name,nStatus);
    }

    public void init()
    { }

    public void Clear()
    {
        ClearItems();
    }

    public void SetExp(int id, int val, int max)
    {
        if (itemDic.ContainsKey(id))
            itemDic[id].SetExp(val, max);
    }

    public void SetButtonStatus(int id, int nStatus)
    {
        if (itemDic.ContainsKey(id))
            itemDic[id].SetButtonStatus(nStatus);
    }
}
