/*
 * Fills one ranking row in one of two layouts. The base layout has a name and two values; the
 * "mine" layout has a type name, one value and an out flag. The chosen layout gets scale one and
 * the other gets zero.
 */
using UnityEngine;

public class RankingItem : MonoBehaviour {
	public Transform		itemBase;
	public RankingLevel 	level;
	public UILabel			nickNameLab;
	public UILabel			valueLab1;
	public UILabel			valueLab2;
	public UISprite			bg;

	public Color			bgRedColor;
	public Color			bgGreenColor;
	public Color			valueYellowColor;

	public Transform		itemMine;
	public UILabel			typeNameLabM;
	public UILabel			valueLabM;
	public RankingLevel		levelM;
	
	public void SetInfo(RankingUIInfo.RankInfo info)
	{
		if(info.isBase)
		{
			itemBase.localScale = Vector3.one;
			itemMine.localScale = Vector3.zero;
			level.SetValue(info.level);
			
			// Levels below 4 get a red background unless the row is the player's own, which gets
			// green; other rows keep their current colour.
			if(info.level < 4&&!info.isMine)
			{
				bg.color = bgRedColor;
			}
			if(info.isMine)
			{
				bg.color = bgGreenColor;
			}
			
			nickNameLab.text = info.nickName;
			valueLab1.text = info.value1;
			valueLab2.text = info.value2;
			
			if(info.level < 4)
			{
				nickNameLab.color = valueYellowColor;
				valueLab1.color = valueYellowColor;
				valueLab2.color = valueYellowColor;
			}
		}
		else
		{
			itemBase.localScale = Vector3.zero;
			itemMine.localScale = Vector3.one;
			typeNameLabM.text = info.typeName;
			valueLabM.text = info.value1;
			levelM.SetValue(info.level,info.isOut);
		}
	}
}
