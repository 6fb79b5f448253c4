using UnityEngine;

/// <summary>
/// One fighter on the pass result: the player or a pet, with name or frame, icon, level and the
/// health (and mana) left as a fill from 0 to 1.
/// </summary>
public class PassInfoSoldier : MonoBehaviour
{
    [SerializeField] private UILabel nameLab;
    [SerializeField] private UILabel levelLab;
    [SerializeField] private UISprite icon;
    [SerializeField] private UISprite bg;
    [SerializeField] private UISprite hp;
    [SerializeField] private UISprite mp;

    public void SetPlayerInfo(string name, string iconName, string level, float hpValue, float mpValue)
    {
        nameLab.text = name;
        icon.spriteName = iconName;
        levelLab.text = level;
        hp.fillAmount = hpValue;
        mp.fillAmount = mpValue;
    }

    /// <summary>
    /// A pet slot; an inactive slot is hidden.
    /// </summary>
    public void SetPetInfo(bool active, string bgName, string iconName, string level, float hpValue)
    {
        gameObject.SetActive(active);
        bg.spriteName = bgName;
        icon.spriteName = iconName;
        levelLab.text = level;
        hp.fillAmount = hpValue;
    }
}
