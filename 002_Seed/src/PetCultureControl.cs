/*
 * Drives the pet culture panel: ten star icons cloned from a template, a progress bar whose width
 * comes from the PercentToVal on the bar, resource slots, and property labels. SetCultureProgress
 * draws a value at once, or queues it in propressList while isPlay is true. Update then animates
 * the first queued entry toward the next, lighting a star and spawning an effect each time a level
 * fills. SetProgressIcon does nothing while isPlay is set.
 */
using UnityEngine;
using System.Collections.Generic;
public class PetCultureControl : MonoBehaviour
{
	public GameObject cultureItem = null;
	public UISprite progressBar;
	public GameObject maxCultureObj;
	public GameObject CanCulture;
	public GameObject CultureBtn ;
	public GameObject PromoteBtn ;
	public UILabel LevelPercentNumLab;
	public UILabel CultureMultBtnText;
	public DynamicTexture[] resIcon = null;
	public UISprite[] resBg = null;
	public UILabel[] resNum = null;
	public Transform[] resTran = null;
	public UILabel[] propLab=null;
	public UILabel[] propAddLab=null;
	public UISprite[] propAddArrow=null;
	public UILabel requireTipLab;
	public DynamicTexture PromoteCostIcon;
	public UILabel promoteCostNumLab;
	
	/// <summary>
	/// Star sprites in creation order; each index equals the level number that Update and
	/// SetProgressIcon use.
	/// </summary>
	public List<UISprite> cultureItemsList= new List<UISprite>();
	public int offsetPos = 160;
	public Dictionary<int,int> propDic = new Dictionary<int, int>();
	private int curProgressNum;
	private PercentToVal Change = null;
	/// <summary>
	/// Queued progress snapshots: the head is what is drawn, and the entry after it is the target
	/// Update animates toward.
	/// </summary>
	private  List<PropressValStr> propressList=new List<PropressValStr>();
	public bool isPlay = false;
	public string CultureRequireTip
	{
		set{
			requireTipLab.text=value;
		}
	}
	public string PromoteCostNumLab
	{
		set{
			promoteCostNumLab.text=value;
		}
	}
	
	void Awake()
	{
		CreateCultureItems (10);
	}
	void Start ()
	{
		if (null == Change)
			Change = progressBar.transform.GetComponent<PercentToVal>();
	}
	
	void Update ()
	{
		// Runs only while a target sits behind the head; once one entry is left, the bar stays
		// where it is.
		if (propressList.Count > 1) {
			if(propressList[0].level == propressList[1].level)
			{
				progressBar.enabled=true;
				// Steps by a tenth of needVal per frame. For example, head 20/100 and target
				// 50/100 on the same level go 30, 40, 50, 60; the head is then dropped and 50/100
				// is drawn.
				propressList[0].curVal = propressList[0].curVal + 0.1f*propressList[0].needVal;
				if(propressList[0].curVal > propressList[1].curVal){
					propressList.RemoveAt(0);
				}
				float percent=propressList[0].curVal/(float)propressList[0].needVal;
				int curProgressWidth = (int)Change.GetVal(percent);
				progressBar.width = curProgressWidth;
				LevelPercentNumLab.text=((int)propressList[0].curVal).ToString()+"/"+propressList[0].needVal.ToString();
			}else{

				progressBar.enabled=true;
					propressList[0].curVal = propressList[0].curVal + 0.1f*propressList[0].needVal;
					// On a different level, the head fills to needVal, lights the star at its
					// level and spawns a short effect. It then restarts at 0 on the next level,
					// until the levels match and the same-level branch takes over.
					if(propressList[0].curVal >= propressList[0].needVal){
						cultureItemsList[propressList[0].level].spriteName="pet_program_icon01";
						GameObject fxObj = Seed.App.game.resMgr.Instantiate("fx_ui_xingxingdianliang", false) as GameObject;
						if (null != fxObj) {
							fxObj.transform.parent = cultureItemsList[propressList[0].level].transform;
							fxObj.transform.localPosition = new Vector3 (0f, 0f, -50f);
							fxObj.transform.localScale = Vector3.one;
							fxObj.GetComponent<GUIModel>().spriteDraw = cultureItemsList[propressList[0].level];
							Object.Destroy (fxObj, 1.6f);
						}
						propressList[0].level = propressList[0].level + 1;
						propressList[0].curVal=0;
					}
					float percent=propressList[0].curVal/(float)propressList[0].needVal;
					int curProgressWidth = (int)Change.GetVal(percent);
					progressBar.width = curProgressWidth;
					LevelPercentNumLab.text=((int)propressList[0].curVal).ToString()+"/"+propressList[0].needVal.ToString();
				
			}
		}
	}
	void OnDestroy()
	{
		propressList.Clear();
		cultureItemsList.Clear();
		propDic.Clear();
	}
	public void CreateCultureItems(int count)
	{
		for (int i=0; i<count; i++) {
			GameObject newObj = Object.Instantiate(cultureItem) as GameObject;
			newObj.transform.parent = transform;
			newObj.transform.localPosition = new Vector3( cultureItem.transform.localPosition.x + offsetPos*i , cultureItem.transform.localPosition.y, 0);
			newObj.transform.localScale= Vector3.one;
			UISprite sp = newObj.GetComponent<UISprite>();
			cultureItemsList.Add(sp);
		}
		
		cultureItem.transform.localScale = Vector3.zero;
	}
	public void HasMaxCurture(bool isMax)
	{
		if (isMax) {
			maxCultureObj.transform.localScale=Vector3.one;
			CanCulture.transform.localScale=Vector3.zero;
		} else {
			maxCultureObj.transform.localScale=Vector3.zero;
			CanCulture.transform.localScale=Vector3.one;
		}
	}
	public void ShowPromoteObj(bool isShow)
	{
		if (isShow) {
			PromoteBtn.transform.localScale=Vector3.one;
			CultureBtn.transform.localScale=Vector3.zero;
		} else {
			PromoteBtn.transform.localScale=Vector3.zero;
			CultureBtn.transform.localScale=Vector3.one;
		}
	}
	public void SetCultureProgress(int curVal,int needVal,int level)
	{
		// While isPlay is true, values are only queued for Update. Otherwise the queue is reset to
		// this single value and drawn at once, with the bar hidden when curVal is 0.
		if(isPlay)
		{
			PropressValStr p = new PropressValStr();
			p.curVal = curVal;
			p.needVal = needVal;
			p.level = level;
			propressList.Add(p);
		}else{
			propressList.Clear();
			
			PropressValStr p = new PropressValStr();
			p.curVal = curVal;
			p.needVal = needVal;
			p.level = level;
			propressList.Add(p);
		
		// Change may still be null if this runs before Start, so it is fetched here as well.
		if (null == Change)
			Change = progressBar.transform.GetComponent<PercentToVal>();
		float percent = (float)curVal / (float)needVal;
		if (curVal==0) {
			progressBar.enabled=false;
		}else{
			progressBar.enabled=true;
			int curProgressWidth = (int)Change.GetVal(percent);
			progressBar.width = curProgressWidth;
		}
		LevelPercentNumLab.text=curVal.ToString()+"/"+needVal.ToString();
		}
	}
	/// <summary>
	/// Lights the first progressNum stars and dims the rest of the ten, so progressNum must be
	/// between 0 and 10.
	/// </summary>
	public void SetProgressIcon(int progressNum)
	{
		if (isPlay) {
			return;
		}
		int i = 0;
		int needVal = 10;
		curProgressNum = progressNum;
		for (; i<progressNum; i++) {
			cultureItemsList[i].spriteName="pet_program_icon01";
		}
		for(; i<needVal;i++){
			cultureItemsList[i].spriteName="pet_program_icon02";
		}
	}
	public void SetResInfo(int index,string icon ,string iconBg ,string num )
	{
		
		resIcon[index].SetTexture(icon);
		resBg[index].spriteName = iconBg;
		resNum[index].text = num;
	}
	/// <summary>
	/// Shows the first count resource slots and hides the rest; count may not exceed
	/// resTran.Length.
	/// </summary>
	public void SetResCount( int count)
	{
		for (int i=0; i<count; i++) {
			resTran[i].localScale = Vector3.one;
		}
		for (int i=count; i<resTran.Length; i++) {
			resTran[i].localScale = Vector3.zero;
		}
	}
	
	public void SetProp(int index,int val)
	{
		if (propDic.ContainsKey (index)) {
			// The last property is shown as a percentage using integer division by 10; for
			// example, 255 becomes 25%.
			if (index == propLab.Length - 1) {
				propLab[index].SetNumber(val/10,propDic[index]/10 , "#%" );
			}else{
				propLab[index].SetNumber(val,propDic[index] , "" );
			}
			propDic[index] = val;
		} else {
			// The first value for an index is written as plain text and stored in propDic; later
			// values go through SetNumber together with the stored previous value.
			propDic.Add(index ,val);
			if (index == propLab.Length - 1) {
				propLab[index].text=val/10+"%";
			}else{
				
				propLab[index].text=val.ToString();
			}
		}
	}
	
	
	public void SetAddProp(int index,int addVal)
	{
		
		// A zero change clears the label; the last index uses the same divide-by-10 percentage as
		// SetProp, so 35 shows 3%.
		if (addVal == 0) {
			propAddLab[index].text=string.Empty;
		}else{
			if (index == propAddLab.Length - 1) {
				propAddLab[index].text="[4eff00]"+(addVal/10).ToString()+"%[-]";
			}else{
				propAddLab[index].text="[4eff00]"+addVal.ToString()+"[-]";
			}
		}
	}

	public void ShowAddProp(bool isShow)
	{
		if (isShow) {
			for (int i = 0; i < propAddLab.Length; i++) {
				propAddLab[i].transform.localScale=Vector3.one;
				if (null != propAddArrow[i]) {
					propAddArrow[i].enabled=true;
				}
			}
		} else {
			for (int i = 0; i < propAddLab.Length; i++) {
				propAddLab[i].transform.localScale=Vector3.zero;
				if (null != propAddArrow[i]) {
					propAddArrow[i].enabled=false;
				}
			}
		}
	}
	/// <summary>
	/// curVal is a float so the per-frame steps of a tenth of needVal can build up fractions; the
	/// label truncates it to an int.
	/// </summary>
	public class PropressValStr
	{
		public float curVal;
		public int needVal;
		public int level;
	}

	
}
