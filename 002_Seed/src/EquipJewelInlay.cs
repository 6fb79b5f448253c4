/*
 * Lays out a jewel-inlay button group by scaling buttons to show or hide them and moving the
 * remove and update buttons to fixed local heights.
 */
using UnityEngine;

public class EquipJewelInlay : MonoBehaviour {

    public GameObject btn;
    public GameObject updateBtn;
    public GameObject removeBtn;
	public Transform PetLab;
	public UITapGroup TapGroup;
	// Use this for initialization
	void Awake () {
	    
	}
	
	void Start () {
	
	}

	void Update () {
	
	}
	
	/// <summary>
	/// 0 hides the whole group. 1 shows it without the update button and puts remove at y 94. 2
	/// shows update at y 115 and remove at y 73. Any other value leaves the layout as it is.
	/// </summary>
	public void SetBtn(int num)
	{
		if(num ==0)
		{
			btn.transform.localScale = Vector3.zero;
		}
		else if(num==1)
		{
			btn.transform.localScale = Vector3.one;
			updateBtn.transform.localScale = Vector3.zero;
			removeBtn.transform.localPosition = new Vector3(0,94,0);
		}
		else if(num==2)
		{
			btn.transform.localScale = Vector3.one;
			updateBtn.transform.localScale = Vector3.one;
			updateBtn.transform.localPosition = new Vector3(0,115,0);
			removeBtn.transform.localPosition = new Vector3(0,73,0);
		}
		
	}
}
