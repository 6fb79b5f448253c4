using UnityEngine;

/// <summary>
/// One partner slot of the protect-partner screen: its icon, background, name and star row.
/// </summary>
public class PartnerItem : MonoBehaviour
{
    public UISprite icon;
    public UISprite bgIcon;
    public UILabel nameLab;
    public UISprite[] stars;
}
