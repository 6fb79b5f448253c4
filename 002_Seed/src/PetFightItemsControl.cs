/*
 * Builds a horizontal row of PetFightItem clones from a template, tags each clone with its index,
 * and returns items by index in creation order.
 */
using UnityEngine;
using System.Collections;

public class PetFightItemsControl : MonoBehaviour {

    public GameObject petItem;

    ArrayList petItemsList = new ArrayList();
    public int offsetPos = 110;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Each call destroys the previous clones first, then clones the template count times. Clones
    /// are offset to the right by offsetPos times their index, so with the template at x 0 they
    /// land at 0, 110 and 220. The template is hidden afterwards.
    /// </summary>
    public void CreatePetItems(int count)
    {
        ClearItems();
        for (int i = 0; i < count; ++i)
        {
            GameObject item = Instantiate(petItem) as GameObject;
            item.transform.parent = transform;
            item.transform.localPosition = new Vector3(petItem.transform.localPosition.x +  offsetPos*i, petItem.transform.localPosition.y,0);
            item.transform.localScale = Vector3.one;
            item.GetComponent<PetFightItem>().ItemID = i;
            item.GetComponent<PetFightItem>().InitDealEventId();
            // The index suffix makes clone names unique within one build.
            item.name = item.name + i.ToString();
            petItemsList.Add(item);
        }

        petItem.transform.localScale = Vector3.zero;
    }

    public void ClearItems()
    {
        for (int i = 0; i < petItemsList.Count; ++i)
        {
            // Unity's Destroy is deferred to the end of the frame, but the list is cleared at
            // once, so GetPetItem stops seeing the old clones immediately.
            Destroy((GameObject)petItemsList[i]);
        }
        petItemsList.Clear();
    }

    public PetFightItem GetPetItem(int index)
    {
        return ((GameObject)petItemsList[index]).GetComponent<PetFightItem>();
    }
}
