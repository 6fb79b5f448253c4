/*
 * Drives one row in the pet list: icon, quality border, rank, name, combat value and a status
 * marker. It forwards drags to the list's panel controller and tags its own NGUIButtonEvent, plus
 * those on FightingBtnTran and RestTran, with ItemID so that clicks identify the row.
 */
using UnityEngine;

public class PetItem : MonoBehaviour {
    public DynamicTexture Icon;
    public UISprite qulity;
    public UIPanelController PanelController;
    public Transform FightingBtnTran;
    public Transform DefendTran;
    public Transform RestTran;
    public UILabel rank;
    public UILabel petName;
    public UILabel combat;

    /// <summary>
    /// -1 until PetItemsControl assigns the row index.
    /// </summary>
    public int ItemID = -1;

    public string Rank
    {
        set{
            rank.text = value;
        }
    }
    public string Name
    {
        set{
            petName.text = value;
        }
    }
    public string Combat
    {
        set{
            combat.text = value;
        }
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
	/// Status 1 shows only FightingBtnTran, 2 shows only RestTran, and 3 shows only DefendTran. Any
	/// other value leaves all three markers as they were.
	/// </summary>
	public void SetStatus(int status)
	{
		if(status == 1)
		{
			FightingBtnTran.localScale = Vector3.one;
			DefendTran.localScale = Vector3.zero;
			RestTran.localScale = Vector3.zero;
		}
		if (status == 2)
		{
			FightingBtnTran.localScale = Vector3.zero;
			DefendTran.localScale = Vector3.zero;
			RestTran.localScale = Vector3.one;
		}
		else if (status == 3)
		{
			FightingBtnTran.localScale = Vector3.zero;
			DefendTran.localScale = Vector3.one;
			RestTran.localScale = Vector3.zero;
		}
	}
    /// <summary>
    /// Passes the drag delta on to PanelController, so a drag that starts on this row still reaches
    /// the list's panel controller.
    /// </summary>
    private void OnDrag(Vector2 delta)
    {
        PanelController.OnDrag(delta);
    }

    /// <summary>
    /// Call after ItemID is set. DefendTran's button, if it has one, is not tagged here.
    /// </summary>
    public void InitDealEventId()
    {
        transform.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
        FightingBtnTran.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
        RestTran.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
    }
}
