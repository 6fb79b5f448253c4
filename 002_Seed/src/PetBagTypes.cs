/*
 * Builds the list of pet categories by cloning petTypeItem once per category and stacking each
 * clone below the previous one by its Height. The panel's bottom is then set from the total
 * height.
 */
using System.Collections;
using UnityEngine;

public class PetBagTypes : MonoBehaviour {

	public UnityEngine.GameObject petTypeItem = null;
	private ArrayList petTypeItemsList = new ArrayList();
	private int offsetPosY=0;
	public UIPanelController PanelCol;

	void Start () {
		
	}
	
	void Update () {
		
	}
	public void CreatePetTypeItems(int count,int[] smallItems)
	{
		
		ClearItems();
		offsetPosY = 0;
		for (int i=0; i<count; i++) {
			GameObject newObj = Object.Instantiate(petTypeItem) as GameObject;
			newObj.transform.parent = transform;
			newObj.transform.localPosition = new Vector3( petTypeItem.transform.localPosition.x , petTypeItem.transform.localPosition.y - offsetPosY, 0);
			newObj.transform.localScale= Vector3.one;
			// ItemId must be set before CreatePetItems because the child items derive their
			// ItemIDs from it, and smallItems needs at least count entries.
			newObj.GetComponent<PetBagType>().ItemId=i;
			newObj.name="PetBagType"+i.ToString();
			newObj.GetComponent<PetBagType>().CreatePetItems(smallItems[i]);
			
			petTypeItemsList.Add(newObj);
			offsetPosY+=newObj.GetComponent<PetBagType>().Height;
		}
		
		
		
		petTypeItem.transform.localScale = Vector3.zero;
		
		// For example, sections of 347 and 247 add up to 594 and give a bottom of 94; totals under
		// 500 are clamped to 0.
		PanelCol.bottom = offsetPosY - 500;
		if (PanelCol.bottom < 0) 
		{
			PanelCol.bottom=0;
		}
	}
	public void ClearItems()
	{
		for(int i=0;i<petTypeItemsList.Count;i++)
		{
			Destroy(petTypeItemsList[i] as GameObject);
		}
		petTypeItemsList.Clear ();
	}
	public PetBagType GetPetBagTypeItem(int index)
	{
		return (petTypeItemsList[index] as GameObject).GetComponent<PetBagType>();
	}
}
