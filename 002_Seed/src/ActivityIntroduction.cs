/*
 * Sets a static instance in Awake, keeps the description's BoxCollider sized to the label every
 * frame, and offers lookup and hiding of its item slots.
 */
using UnityEngine;

public class ActivityIntroduction : MonoBehaviour {
	
	public static ActivityIntroduction instance;
		
	public UILabel desc;
	private BoxCollider descBC;
	public ActivityInfoItem[] ActivityInfoItemGroup = new ActivityInfoItem[5];
	
	void Awake(){
		instance = this;
	}
	
	void Start () {
		descBC = desc.gameObject.GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		// A 200x40 label gives center (100,-20,0) and size (200,40,1).
		descBC.center = new Vector3(desc.width/2,-desc.height/2,0);
		descBC.size = new Vector3(desc.width,desc.height,1);
	}
	
	public ActivityInfoItem GetItemByIndex(int index)
	{
		if(index < ActivityInfoItemGroup.Length)
		{
			return ActivityInfoItemGroup[index];
		}
		return null;
	}
		
	public void ResetItems()
	{
		for(int i = 0;i < ActivityInfoItemGroup.Length;i++)
		{
			ActivityInfoItem item = ActivityInfoItemGroup[i];
			item.gameObject.SetActive(false);
		}
	}
}
