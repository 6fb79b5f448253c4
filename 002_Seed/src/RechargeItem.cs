/*
 * Fills in one row of the recharge shop list: its icon, name, price, an optional badge, an
 * optional description block and the button tag that identifies the row when it is clicked.
 */
using UnityEngine;
using Seed;

public class RechargeItem : MonoBehaviour
{
	public UILabel nameLabel;

	public GameObject icon;

	public GameObject coinpackage_first;

	public GameObject coinpackage;

	public GameObject monthcard_leftday;

	public GameObject monthcard;

	public UILabel priceLabel;

	public GameObject discountlogo;

	public GameObject doublelogo;

	public void init(string tag, string name, string price, string icontexturename, LOGOTYPE logotype, string logotext,
		DESCTYPE desctype, int num1, int num2)
	{
		// Reset every optional part first so that a reused row does not keep a badge or block from
		// an earlier init call.
		discountlogo.SetActive(false);
		doublelogo.SetActive(false);
		coinpackage.gameObject.SetActive(false);
		coinpackage_first.gameObject.SetActive(false);
		monthcard.gameObject.SetActive(false);
		monthcard_leftday.gameObject.SetActive(false);
		DynamicTexture dynamic_texture = icon.GetComponent<DynamicTexture>();
		dynamic_texture.SetTexture(icontexturename);
		if (logotype == LOGOTYPE.DISCOUNT)
		{
			discountlogo.SetActive(true);
			// The discount text goes into the child at "context/num"; logotext is shown exactly as
			// passed in.
			Transform context_num = discountlogo.transform.FindChild("context/num");
			context_num.gameObject.GetComponent<UILabel>().text = logotext;
		}
		else if (logotype == LOGOTYPE.DOUBLE)
		{
			doublelogo.SetActive(true);
		}
		// A plain coin package shows its description only when num1 is above zero. With num1 of 0
		// or less, no description block is shown.
		if (desctype == DESCTYPE.COINPACKAGE && num1 > 0)
		{
			coinpackage.GetComponent<UILabel>().text = Seed.App.game.multiLangMgr.GetText(5691, new string[] { num1.ToString() });
			coinpackage.SetActive(true);
		}
		else if (desctype == DESCTYPE.COINPACKAGE_FIRST)
		{
			coinpackage_first.gameObject.SetActive(true);
		}
		else if (desctype == DESCTYPE.MONTHCARD)
		{
			monthcard.transform.FindChild("coinnum").GetComponent<UILabel>().text = num1.ToString();
			monthcard.SetActive(true);
		}
		else if (desctype == DESCTYPE.MONTHCARD_LEFTDAY)
		{
			monthcard_leftday.transform.FindChild("leftday").GetComponent<UILabel>().text = num1.ToString();
			monthcard_leftday.transform.FindChild("coinnum").GetComponent<UILabel>().text = num2.ToString();
			monthcard_leftday.SetActive(true);
		}
		priceLabel.text = price;
		nameLabel.text = name;
		// The tag is stored on the row's button event so that a click can be traced back to this
		// entry.
		NGUIButtonEvent event_ = gameObject.GetComponent<NGUIButtonEvent>();
		event_.Tag = tag;
	}
}
