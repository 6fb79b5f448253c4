/*
 * Shows the base title with two values, or the "mine" title when both values are empty.
 */
using UnityEngine;

public class RankingTitle : MonoBehaviour {

	public Transform titleBase;
	public Transform titleMine;

	public UILabel	 valueLab1;
	public UILabel	 valueLab2;

	public void SetUI(string v1 = "",string v2 = "")
	{
		// A null v1 or v2 that reaches CompareTo throws, so callers must pass strings.
		if((v1.CompareTo(string.Empty) == 0) && (v2.CompareTo(string.Empty) == 0))
		{
			titleBase.localScale = Vector3.zero;
			titleMine.localScale = Vector3.one;
		}
		else
		{
			titleBase.localScale = Vector3.one;
			titleMine.localScale = Vector3.zero;
			valueLab1.text = v1;
			valueLab2.text = v2; 
		}
	}
}
