/*
 * Builds the vertical defend-pet list from a template, like the main pet list, using PetDefendItem
 * rows. It also sets the panel's scroll extent and shows the bottom arrow only when there are more
 * rows than fit.
 */
using UnityEngine;
using System.Collections;

public class PetItemsDefendControl : MonoBehaviour {

    public GameObject petItem;
    public UIPanelController PanelCol;

    ArrayList petItemsList = new ArrayList();
    public int offsetPos = 110;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CreatePetDefendItems(int count)
    {
        ClearItems();
        for (int i = 0; i < count; ++i)
        {
            GameObject item = Instantiate(petItem) as GameObject;
            item.transform.parent = transform;
            item.transform.localPosition = new Vector3(petItem.transform.localPosition.x, petItem.transform.localPosition.y -  offsetPos*i,0);
            item.transform.localScale = Vector3.one;
            item.GetComponent<PetDefendItem>().ItemID = i;
            item.GetComponent<PetDefendItem>().InitDealEventId();
            item.name = item.name + i.ToString();
            petItemsList.Add(item);
        }

        petItem.transform.localScale = Vector3.zero;
        // The visible area is taken as 4.5 rows. For example, 6 rows give 1.5 times 110, which is
        // 165, so the arrow stays visible. Four rows give -55, which is clamped to 0 and hides the
        // arrow.
        PanelCol.bottom = (petItemsList.Count - 4.5f) * offsetPos;
        if (PanelCol.bottom < 0f)
        {
        	PanelCol.bottom = 0f;
            // The arrow is rescaled back below when a later list is long enough to scroll.
            PanelCol.Arrow_bottom.localScale = Vector3.zero;
        }
        else
        {
            PanelCol.Arrow_bottom.localScale = Vector3.one;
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

    public PetDefendItem GetPetDefendItem(int index)
    {
        return ((GameObject)petItemsList[index]).GetComponent<PetDefendItem>();
    }
}
