/*
 * Shows a rank either as one of three badges, for ranks 1 to 3, or as a number for any other
 * value. The out state hides the whole badge block and shows the out label instead.
 */
using UnityEngine;

public class RankingLevel : MonoBehaviour {
	public Transform baseTran;
	public Transform lv1;
	public Transform lv2;
	public Transform lv3;
	public UILabel valuelab;
	
	public UILabel	outLab;
	public Color	redColor;
	public Color	greenColor;
	
	public void SetValue(int value,bool isOut = false)
	{
		if(!isOut)
		{
			valuelab.text = string.Empty;
			if(value == 1)
			{
				lv1.localScale = Vector3.one;
			}
			else if(value == 2)
			{
				lv2.localScale = Vector3.one;
			}
			else if(value == 3)
			{
				lv3.localScale = Vector3.one;
			}
			else
			{
				valuelab.text = value.ToString();
			}
		}
		else
		{
			outLab.transform.localScale = Vector3.one;
			baseTran.localScale = Vector3.zero;
		}
	}
}
