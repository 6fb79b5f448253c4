/*
 * Single-instance holder for the reset-medicine dialog's two titles and its check button,
 * published in Awake.
 */
using UnityEngine;
using Seed;

public class ResetMedicine : MonoBehaviour
{
	private void Awake()
	{
		Instance = this;
	}

	public static ResetMedicine Instance = null;

	public UILabel Title1;

	public UILabel Title2;

	public CheckBtnEvent Check;
}
