using UnityEngine;

/// <summary>
/// Fills the partner slots by index; clickItemEffect marks the slot that was clicked.
/// </summary>
public class PartnerObjsController : MonoBehaviour
{
    public PartnerItem[] items;
    public ClickItemEffect clickItemEffect;

    public void SetItemIcon(int index, string icon)
    {
        items[index].icon.spriteName = icon;
    }

    public void SetItemBgIcon(int index, string icon)
    {
        items[index].bgIcon.spriteName = icon;
    }

    public void SetName(int index, string name)
    {
        items[index].nameLab.text = name;
    }

    /// <summary>
    /// Shows the first count stars of the slot with the given sprite and hides the rest.
    /// </summary>
    public void SetItemStar(int index, int count, string icon)
    {
        UISprite[] stars = items[index].stars;
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].spriteName = icon;
            stars[i].gameObject.SetActive(i < count);
        }
    }
}
