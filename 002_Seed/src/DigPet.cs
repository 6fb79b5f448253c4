/*
 * Holds one pet tile's display and its work link. SetInfo fills the icon, background and fight
 * value and sets the index as the button tag. SetWork records whether the pet is assigned and to
 * which slot, and drags scroll Dig's pet panel.
 */
using UnityEngine;

public class DigPet : MonoBehaviour {
    public DynamicTexture iconSpr;
    public UISprite bgSpr;
    public UILabel fightLab;
    public NGUIButtonEvent buttonEvent;
    public bool isWork;
    public int workBoxId;

    public void SetInfo(string icon, string bg, int fight, int id = 0)
    {
        iconSpr.SetTexture(icon);
        bgSpr.spriteName = bg;
        fightLab.text = fight.ToString();
        buttonEvent.Tag = id.ToString();
    }
    public void SetWork(bool flag, int id = -1)
    {
        isWork = flag;
        workBoxId = id;
    }
    void OnDrag(Vector2 delta)
    {
        Dig.Instance.petCol.OnDrag(delta);
    }
}
