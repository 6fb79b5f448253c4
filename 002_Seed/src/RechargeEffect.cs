/*
 * Single-instance holder for a recharge effect label, set through the write-only Val property once
 * Awake has run.
 */
using UnityEngine;
using Seed;

public class RechargeEffect : MonoBehaviour
{
	private void Awake()
	{
		Instance = this;
	}

	public static RechargeEffect Instance = null;

	public UILabel val;

	public string Val
	{
		set
		{
			val.text = value;
		}
	}
}
