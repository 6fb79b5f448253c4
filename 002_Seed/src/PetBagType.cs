/*
 * Lays out one pet category by cloning the petItem template into a two-column grid. Each clone
 * gets an ItemID of ItemId*100 plus its index and has its buttons tagged. The template is then
 * hidden, and the section's Height is recorded for the list that stacks categories.
 */
using System.Collections;
using UnityEngine;

public class PetBagType : MonoBehaviour
{
	public UnityEngine.GameObject petItem = null;
	public UILabel title;
	public int ItemId=-1;
	private System.Collections.ArrayList petItemsList= new ArrayList();
	public int offsetPosX = 397;
	public int offsetPosY = 100;
	int height;
	public string Title
	{
		set
		{
			this.title.text=value;
		}
	}
	public int Height
	{
		get
		{
			return height;
		}

	}
	void Start ()
	{
		
	}
	
	
	void Update ()
	{
		
	}
	public void CreatePetItems(int count)
	{

		ClearItems();
		for (int i=0; i<count;i++) {
			GameObject newObj = Object.Instantiate(petItem) as GameObject;
			newObj.transform.parent = transform;
			// Index i goes to column i%2 and row i/2; for example, i=5 sits one offsetPosX to the
			// right and two offsetPosY below the template.
			newObj.transform.localPosition = new Vector3( petItem.transform.localPosition.x + offsetPosX * (i % 2) , petItem.transform.localPosition.y - offsetPosY*(i/2), 0);
			newObj.transform.localScale= Vector3.one;
			newObj.GetComponent<PetBagItem>().ItemID=ItemId*100+i;
			newObj.GetComponent<PetBagItem>().InitDealEventId();
			newObj.name="PetBagItem"+(ItemId*100+i).ToString();
			
			petItemsList.Add(newObj);

		}
		
		
	
		petItem.transform.localScale = Vector3.zero;


	// Height is a fixed 100 per row plus 47; for example, 5 items make 3 rows and a height of 347.
	height= 47+Mathf.CeilToInt(petItemsList.Count/2f)*100;
	}
	public void ClearItems()
	{
		for(int i=0;i<petItemsList.Count;i++)
		{
			Destroy(petItemsList[i] as GameObject);
		}
		petItemsList.Clear ();
	}
	public PetBagItem GetPetBagItem(int index)
	{
		return (petItemsList[index] as GameObject).GetComponent<PetBagItem>();
	}
}
