/*
 * Holds one fight-list slot, with an icon, a quality border and a lock label, and writes its
 * ItemID into the NGUIButtonEvent Tag so that a click reports which slot it came from.
 */
using UnityEngine;

public class PetFightItem : MonoBehaviour {
    public DynamicTexture Icon;
    public UISprite qulity;
    /// <summary>
    /// -1 until PetFightItemsControl assigns the slot index.
    /// </summary>
    public int ItemID = -1;
    public UILabel lockLab;

    public string LockLab
    {
        set {
            lockLab.text = value;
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
    /// Must run after ItemID is set, because it copies the current value as a string.
    /// </summary>
    public void InitDealEventId()
    {
        transform.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
    }
}
