/*
 * Shows either the game or the player agreement text and lays out its scrolling panel. SetPageInfo
 * puts the text in the label. When there are pages, it also shows previous and next buttons and a
 * "now/max" counter under the text. It then sizes the panel bottom to fit.
 */
using UnityEngine;

public class ProtocolInfo : MonoBehaviour
{
	public GameObject GameInfo;
	public GameObject PlayerInfo;
	public UIPanelController infoPanelCol;
	public UILabel textLab;
	public Transform pageButtonTra;
	public UILabel pageNumbLab;
	public Transform lastButtonTra;
	public Transform nextButtonTra;

	#region Singleton
	public static ProtocolInfo Instance = null;
	void Awake(){Instance = this;}
	#endregion Singleton

	public void DisplayGameInfo()
	{
		if(null != GameInfo)
		{
			GameInfo.SetActive(true);
		}
		if(null != PlayerInfo)
		{
			PlayerInfo.SetActive(false);
		}
	}

	public void DisplayPlayerInfo()
	{
		if(null != GameInfo)
		{
			GameInfo.SetActive(false);
		}
		if(null != PlayerInfo)
		{
			PlayerInfo.SetActive(true);
		}
	}

	public void CloseAllInfo()
	{
		if(null != GameInfo)
		{
			GameInfo.SetActive(false);
		}
		if(null != PlayerInfo)
		{
			PlayerInfo.SetActive(false);
		}
	}

	public void SetPageInfo(string info,int pageNow = 0,int pageMax = 0)
	{
		// Scrolls the panel back to its top before the new text goes in.
		infoPanelCol.trans.localPosition = Vector3.zero;
		textLab.text = info;
		// A pageMax of zero or less means no paging, so the button row is hidden and the panel
		// fits the text alone.
		if(pageMax <= 0)
		{
			infoPanelCol.SetBottomByObjsTotalLength(textLab.height);
			pageButtonTra.localScale = Vector3.zero;
		}
		else
		{
			pageButtonTra.localScale = Vector3.one;
			if(pageNow > 1)
			{
				lastButtonTra.localScale = Vector3.one;
			}
			else
			{
				lastButtonTra.localScale = Vector3.zero;
			}

			if(pageMax > pageNow)
			{
				nextButtonTra.localScale = Vector3.one;
			}
			else
			{
				nextButtonTra.localScale = Vector3.zero;
			}

			pageNumbLab.text = pageNow.ToString()+"/"+pageMax.ToString();
			// The row sits 40 below the text but never higher than -310: a text height of 200
			// gives -240, which is raised to -310, while 400 gives -440.
			pageButtonTra.localPosition = new Vector3(0f, (-1 * (textLab.height + 40)), 0f);
			if(pageButtonTra.localPosition.y > -310f)
			{
				pageButtonTra.localPosition =  new Vector3(0f, -310f, 0f);
			}
			infoPanelCol.SetBottomByObjsTotalLength(textLab.height + 90);
		}
	}
}
