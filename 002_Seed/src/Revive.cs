/*
 * Single-instance revive dialog. CanRevive reads whether the normal panel is still visible and,
 * when set, hides the parts that do not apply.
 */
using UnityEngine;
using Seed;

public class Revive : MonoBehaviour
{
	private void Awake()
	{
		Instance = this;
	}

	public static Revive Instance = null;

	public Transform Normal;

	public Transform Failed;

	public Transform ButtonRevive;

	public Transform ButtonGiveUp;

	public UILabel ReviveTimes;

	public UILabel ReviveRemainTime;

	public UILabel ReviveFailText;

	public bool CanRevive
	{
		get { return Normal.localScale != Vector3.zero; }
		set
		{
			if (value)
			{
				Failed.localScale = Vector3.zero;
			}
			else
			{
				Normal.localScale = Vector3.zero;
				ButtonRevive.localScale = Vector3.zero;
				// The give-up button moves 90 units further right on every false assignment, so
				// this shift adds up if false is set more than once.
				ButtonGiveUp.localPosition += new Vector3(90, 0, 0);
			}
		}
	}
}
