/*
 * Builds a vertical list of PetItem rows from a template, sets how far the panel can scroll for
 * that row count, and places a selection highlight over a chosen row. Rows are read back by index
 * in creation order.
 */
using UnityEngine;
using System.Collections;

public class PetItemsControl : MonoBehaviour {

    public GameObject petItem;
    public UIPanelController PanelCol;
    public Transform effectTran;

    ArrayList petItemsList = new ArrayList();
    public int offsetPos = 110;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CreatePetItems(int count)
    {
        ClearItems();
        for (int i = 0; i < count; ++i)
        {
            GameObject item = Instantiate(petItem) as GameObject;
            item.transform.parent = transform;
            // Rows stack downward, one offsetPos apart: with the template at y 0, row i sits at y
            // -110 times i.
            item.transform.localPosition = new Vector3(petItem.transform.localPosition.x, petItem.transform.localPosition.y -  offsetPos*i,0);
            item.transform.localScale = Vector3.one;
            item.GetComponent<PetItem>().ItemID = i;
            item.GetComponent<PetItem>().InitDealEventId();
            item.name = item.name + i.ToString();
            petItemsList.Add(item);
        }

        petItem.transform.localScale = Vector3.zero;
        // The scroll extent is the rows beyond the first 3.2, times the row spacing. For example,
        // 5 rows give 1.8 times 110, which is 198. Three rows would give -22, which is clamped to
        // 0.
        PanelCol.bottom = (petItemsList.Count - 3.2f) * offsetPos;
        if (PanelCol.bottom < 0f)
        {
            PanelCol.bottom = 0f;
        }
        // An empty list has no row to highlight, so the effect is hidden.
        if(0 == count)
        {
        	effectTran.localScale = Vector3.zero;
        }
    }

    public void ClearItems()
    {
        for (int i = 0; i < petItemsList.Count; ++i)
        {
            ((GameObject)petItemsList[i]).name = "WaitForDestory";
            Destroy((GameObject)petItemsList[i]);
        }
        petItemsList.Clear();
    }

    public PetItem GetPetItem(int index)
    {
        return ((GameObject)petItemsList[index]).GetComponent<PetItem>();
    }
	/// <summary>
	/// Shows the highlight at the world position of the row at index. The index must be within the
	/// current list.
	/// </summary>
	public void SetClickEffect(int index)
	{
		effectTran.localScale = Vector3.one;
		effectTran.position = ((GameObject)petItemsList[index]).transform.position;
	}
}
