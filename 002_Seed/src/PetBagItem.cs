/*
 * Shows one pet entry in the pet bag list: icon, quality border, name, a progress bar, and buy or
 * owned markers chosen by SetStatus. PetBagType sets ItemID and then calls InitDealEventId, so
 * both buttons carry that id as their Tag.
 */
using UnityEngine;
public class PetBagItem : MonoBehaviour
{
	public DynamicTexture Icon;
	public UISprite qulity;
	public UILabel petName;
	public Transform progressTran;
	public Transform buyBtnTran;
	public Transform itemTran;
	public Transform hasTran;
	public UISprite progressBar;
	public UISprite allProgressBar;
	private PercentToVal Change = null;
	public UILabel percentNumLab;
	public int ItemID = -1;
	public UISprite SelBackIcon;
	
	public string Name
	{
		set{
			petName.text = value;
		}
	}
	void Awake()
	{
		if (null == Change)
			Change=progressBar.transform.GetComponent<PercentToVal>();
	}
	
	void Start ()
	{
	}
	public void SetIconBorder(string icon)
	{
		qulity.spriteName = icon;
	}
	public void SetIcon(string icon)
	{
		
		Icon.SetTexture(icon);
	}
	/// <summary>
	/// Status 1 shows progress only, 2 adds the buy button and the alternate background, and 3
	/// shows only the owned marker; any other value changes nothing.
	/// </summary>
	public void SetStatus(int status)
	{
		
		switch (status) {
		case 1:
			progressTran.localScale=Vector3.one;
			buyBtnTran.localScale=Vector3.zero;
			hasTran.localScale=Vector3.zero;
			SelBackIcon.spriteName="pet_tujian_listbg";
			break;
		case 2:
			progressTran.localScale=Vector3.one;
			buyBtnTran.localScale=Vector3.one;
			hasTran.localScale=Vector3.zero;
			SelBackIcon.spriteName="pet_tujian_listbg_02";
			break;
		case 3:
			progressTran.localScale=Vector3.zero;
			buyBtnTran.localScale=Vector3.zero;
			hasTran.localScale=Vector3.one;
			SelBackIcon.spriteName="pet_tujian_listbg";
			break;
			
		default:
			break;
		}
	}
	/// <summary>
	/// A curVal of 0 hides both bars. Otherwise the ratio is capped at 1 and the full bar is shown;
	/// for example, 30 of 20 draws the bar at maximum width while the label still reads 30/20.
	/// </summary>
	public void SetProgress(int curVal,int needVal)
	{
		float percent = (float)curVal / (float)needVal;
		if (curVal==0) {
			progressBar.enabled=false;
			allProgressBar.enabled=false;
		}else{
			progressBar.enabled=true;
			allProgressBar.enabled=false;
			if(percent>1)
			{
				percent=1;
				allProgressBar.enabled=true;
			}

			
			int curProgressWidth = (int)Change.GetVal(percent);
			progressBar.width = curProgressWidth;
		}
		percentNumLab.text=curVal.ToString()+"/"+needVal.ToString();
	}
	public void InitDealEventId()
	{
		buyBtnTran.GetComponent<NGUIButtonEvent>().Tag=ItemID.ToString();
		itemTran.GetComponent<NGUIButtonEvent>().Tag=ItemID.ToString();
	}
}
