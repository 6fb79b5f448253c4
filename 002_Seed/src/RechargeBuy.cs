/*
 * Shows one of three recharge confirmation boxes and fills in its labels. Awake publishes the
 * component through the static Instance, which stays null until then. Every ShowBox call first
 * hides all three boxes, so at most one is visible at a time.
 */
using UnityEngine;
using Seed;

public class RechargeBuy : MonoBehaviour
{
	/// <summary>
	/// Each value picks one box: YUANBAOLIBAO shows Obj0, YUEKALIBAO_1 shows Obj1 and YUEKALIBAO_2
	/// shows Obj2.
	/// </summary>
	public enum RechageBox
	{
		YUANBAOLIBAO,
		YUEKALIBAO_1,
		YUEKALIBAO_2
	}

	private void Awake()
	{
		Instance = this;
	}

	public static RechargeBuy Instance = null;

	public GameObject Obj0;

	public UILabel Obj0_1;

	public UILabel Obj0_2;

	public GameObject Obj0_instructionEx;

	public UILabel Obj0_instructionEx_rmbEx;

	public GameObject Obj1;

	public UILabel Obj1_1;

	public UILabel Obj1_2;

	public GameObject Obj2;

	public UILabel Obj2_1;

	public UILabel Obj2_2;

	public void ShowBox(RechageBox boxtype, string text1, string text2, string text3 = null)
	{
		// Hide everything first so that a box left open by an earlier call does not stay on screen
		// under the new one.
		CloseBox();
		if (boxtype == RechageBox.YUANBAOLIBAO)
		{
			Obj0.SetActive(true);
			// text1 and text2 must not be null, because ToString is called on them.
			Obj0_1.text = text1.ToString();
			Obj0_2.text = text2.ToString();
			// Only the first box has the extra instruction line, and it is shown only when text3
			// is non-empty.
			if (!string.IsNullOrEmpty(text3))
			{
				Obj0_instructionEx.SetActive(true);
				Obj0_instructionEx_rmbEx.text = text3;
			}
			else
			{
				Obj0_instructionEx.SetActive(false);
			}
		}
		else if (boxtype == RechageBox.YUEKALIBAO_1)
		{
			Obj1.SetActive(true);
			Obj1_1.text = text1.ToString();
			Obj1_2.text = text2.ToString();
		}
		else if (boxtype == RechageBox.YUEKALIBAO_2)
		{
			Obj2.SetActive(true);
			Obj2_1.text = text1.ToString();
			Obj2_2.text = text2.ToString();
		}
	}

	public void CloseBox()
	{
		Obj0.SetActive(false);
		Obj1.SetActive(false);
		Obj2.SetActive(false);
	}
}
