/*
 * Sets the labels and markers of the pet culture view by index: property titles, value/total
 * pairs, signed change indicators, and a row of ranks that can be open, unopened or pressed. The
 * arrays are parallel, so each index used must exist in every array a method touches. SetRankPress
 * keeps only one rank pressed by resetting every rank before marking the chosen one.
 */
using UnityEngine;

public class PetCulture : MonoBehaviour
{
	public static PetCulture Instance=null;
	public UILabel[] propTitleLab;
	public UILabel[] propLab;
	public UISprite[] propAddSprite;
	public UILabel[] propAddLab;
	
	public UILabel Money;
	public UISprite CheckUseMoney;
	public UILabel Coin;
	public UISprite CheckUseCoin;
	
	public DynamicTexture[] openBg;
	public DynamicTexture[] pressBg;
	public GameObject[] effectObj;
	public GameObject[] openObj;
	public GameObject[] unOpenObj;
	public UILabel[] openLab;
	public UILabel[] unOpenLab;
	
	public Transform HintTran;
	void Awake()
	{
		Instance=this;
	}
	void Start ()
	{
	}
	void Update ()
	{
	}

	public void ResetPropAdd()
	{
		int count=propAddSprite.Length;
		for(int i=0;i<count;i++)
		{
			propAddSprite[i].transform.localScale=Vector3.zero;
			propAddLab[i].text=string.Empty;
		}
	}
	public void SetPropTitle(int index,string title)
	{
		propTitleLab[index].text=title;
	}
	public void SetProp(int index,int val,int total)
	{
		propLab[index].text=val.ToString()+"/"+total.ToString();
	}
	public void SetPropAdd(int index,int val)
	{
		// The arrow sprite gets a y scale of -1 for a loss, 1 for a gain and 0 to hide it when the
		// change is zero. Nonzero values are wrapped in NGUI color tags.
		Vector3 pos=Vector3.one;
		if (val<0) {
			pos.y=-1;
			propAddSprite[index].transform.localScale=pos;
			propAddLab[index].text="[ff2800]"+val.ToString()+"[-]"+"\u0003";
		}else if(val>0){
			pos.y=1;
			propAddSprite[index].transform.localScale=pos;
			propAddLab[index].text="[54ff00]+"+val.ToString()+"[-]"+"\u0003";
		}else{
			pos.y=0;
			propAddSprite[index].transform.localScale=pos;
			propAddLab[index].text=val.ToString();
		}
	}

	public void SetRankOpen(int index,bool isOpen)
	{
		if (isOpen) {
			openObj[index].transform.localScale=Vector3.one;
			openBg[index].gameObject.transform.localScale=Vector3.one;
			unOpenObj[index].transform.localScale=Vector3.zero;
		} else {
			unOpenObj[index].transform.localScale=Vector3.one;
			openObj[index].transform.localScale=Vector3.zero;
			openBg[index].gameObject.transform.localScale=Vector3.zero;
		}
		// Opening or closing a rank also clears its pressed background.
		pressBg [index].gameObject.transform.localScale = Vector3.zero;
	}
	public void SetRankVal(int index,string strRank)
	{

		openLab[index].text=strRank;
		unOpenLab[index].text=strRank;
	}

	public void SetRankPress(int index)
	{
		int count=effectObj.Length;
		for (int i=0; i<count; i++) {
			effectObj[i].transform.localScale=Vector3.zero;
			openBg[i].gameObject.transform.localScale=Vector3.one;
			pressBg[i].gameObject.transform.localScale=Vector3.zero;
		}
		effectObj [index].transform.localScale = Vector3.one;
		openBg[index].gameObject.transform.localScale=Vector3.zero;
		pressBg [index].gameObject.transform.localScale = Vector3.one;
	}
}
