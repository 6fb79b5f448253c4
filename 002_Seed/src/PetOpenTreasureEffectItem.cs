using UnityEngine;

/// <summary>
/// One slot of the pet draw reveal: the drawn item or pet, its quality frame, its count and
/// title, and for a pet already owned the resource it turns into. The reveal shows the title,
/// the highlight and the resource part when the slot lands.
/// </summary>
public class PetOpenTreasureEffectItem : MonoBehaviour
{
    public DynamicTexture Icon;
    public UISprite bg;
    public UISprite petIconBg;
    public UISprite iconChip;
    public UISprite effectBg;
    public ParticleSystem effectPs;
    public UILabel title;
    public UILabel itemNum;
    public Transform petRes;
    public DynamicTexture petResIcon;
    public UILabel petResNum;

    public int ItemIndex;
    public int ObjItemID = -1;
    public int ObjItemType;
    public bool NeedEffectBg = false;
    public bool NeedRes = false;

    public string ItemNum
    {
        set { itemNum.text = value; }
    }

    public string PetResNum
    {
        set { petResNum.text = value; }
    }

    public string Title
    {
        set { title.text = value; }
    }

    public void SetIcon(string icon)
    {
        Icon.SetTexture(icon);
    }

    public void SetQuality(string quality)
    {
        bg.spriteName = quality;
    }

    /// <summary>
    /// A pet shows its own frame in place of the item's quality frame.
    /// </summary>
    public void SetPetIconBg(bool isPet)
    {
        petIconBg.enabled = isPet;
        bg.enabled = !isPet;
    }

    public void SetChipEnable(bool enable)
    {
        iconChip.enabled = enable;
    }

    public void SetEffectEnable(bool enable)
    {
        effectBg.enabled = enable;
        if (enable)
        {
            effectPs.Play();
        }
    }

    public void SetTitleEnable(bool enable)
    {
        title.enabled = enable;
    }

    public void SetPetResEnable(bool enable)
    {
        petRes.localScale = enable ? Vector3.one : Vector3.zero;
    }

    /// <summary>
    /// The target of iTween's oncomplete, which passes no argument, so the slot forwards its own
    /// index to the reveal.
    /// </summary>
    public void OnMoveComplete()
    {
        PetOpenTreasureEffect.Instance.OnMoveComplete(ItemIndex);
    }
}
