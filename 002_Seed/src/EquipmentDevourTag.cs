/*
 * Draws one equipment tab. SetBase fills the name, background and icon and tags the button with
 * the id. SetDevourTab fills a row of sprites from a list of sprite names. SetStrengthTab turns a
 * level into three tier sprites. Drags over the tab are forwarded to
 * EquipmentDevour.Instance.equTagPanelCol, so dragging on a tab is not consumed here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Seed;
using Seed.DB;

public class EquipmentDevourTag : MonoBehaviour {
    public UILabel nameLab;
    public UISprite bgSpr;
    public DynamicTexture iconDy;
    public NGUIButtonEvent buttonEvent;
    /// <summary>
    /// The default lengths are five and three. SetDevourTab follows devourLvSpr.Length, while
    /// SetStrengthTab indexes 0 to 2 directly, so strengthLvSpr needs at least three entries.
    /// </summary>
    public UISprite[] devourLvSpr = new UISprite[5];
    public UISprite[] strengthLvSpr = new UISprite[3];

    public void SetBase(string name, string bg, string icon, int id)
    {
        nameLab.text = name;
        bgSpr.spriteName = bg;
        iconDy.SetTexture(icon);
        buttonEvent.Tag = id.ToString();
    }

    public void SetDevourTab(List<string> list)
    {
        // Slot i shows list[i] when the list has that many entries, and the other slots shrink to
        // zero scale. Example: a list of two shows slots 0 and 1 and hides slots 2 to 4, and
        // entries past the array length are ignored.
        for (int i = 0; i < devourLvSpr.Length; i++)
        {

            if (i < list.Count)
            {
                devourLvSpr[i].transform.localScale = Vector3.one;
                devourLvSpr[i].spriteName = list[i];
            }
            else
            {
                devourLvSpr[i].transform.localScale = Vector3.zero;
            }
        }

    }

    /// <summary>
    /// Levels are split into bands of ten. Each band sets how many of the three sprites use the
    /// plain name and how many use the _box name, moving from star through moon to sunfire.
    /// Example: 25 gives two stars, 55 gives two moons and 105 gives one sunfire. Levels below 11,
    /// negatives included, give three boxes, and 111 or more match no branch and leave the sprites
    /// as they were.
    /// </summary>
    public void SetStrengthTab(int lv)
    {
        if (lv < 11)
        {
            strengthLvSpr[0].spriteName = "qianghua_star_box";
            strengthLvSpr[1].spriteName = "qianghua_star_box";
            strengthLvSpr[2].spriteName = "qianghua_star_box";
        }
        else if (lv < 21)
        {
            strengthLvSpr[0].spriteName = "qianghua_star";
            strengthLvSpr[1].spriteName = "qianghua_star_box";
            strengthLvSpr[2].spriteName = "qianghua_star_box";
        }
        else if (lv < 31)
        {
            strengthLvSpr[0].spriteName = "qianghua_star";
            strengthLvSpr[1].spriteName = "qianghua_star";
            strengthLvSpr[2].spriteName = "qianghua_star_box";
        }
        else if (lv < 41)
        {
            strengthLvSpr[0].spriteName = "qianghua_star";
            strengthLvSpr[1].spriteName = "qianghua_star";
            strengthLvSpr[2].spriteName = "qianghua_star";
        }
        else if (lv < 51)
        {
            strengthLvSpr[0].spriteName = "qianghua_moon";
            strengthLvSpr[1].spriteName = "qianghua_moon_box";
            strengthLvSpr[2].spriteName = "qianghua_moon_box";
        }
        else if (lv < 61)
        {
            strengthLvSpr[0].spriteName = "qianghua_moon";
            strengthLvSpr[1].spriteName = "qianghua_moon";
            strengthLvSpr[2].spriteName = "qianghua_moon_box";
        }
        else if (lv < 71)
        {
            strengthLvSpr[0].spriteName = "qianghua_moon";
            strengthLvSpr[1].spriteName = "qianghua_moon";
            strengthLvSpr[2].spriteName = "qianghua_moon";
        }
        else if (lv < 81)
        {
            strengthLvSpr[0].spriteName = "qianghua_sunfire";
            strengthLvSpr[1].spriteName = "qianghua_sunfire_box";
            strengthLvSpr[2].spriteName = "qianghua_sunfire_box";
        }
        else if (lv < 91)
        {
            strengthLvSpr[0].spriteName = "qianghua_sunfire";
            strengthLvSpr[1].spriteName = "qianghua_sunfire";
            strengthLvSpr[2].spriteName = "qianghua_sunfire_box";
        }
        else if (lv < 101)
        {
            strengthLvSpr[0].spriteName = "qianghua_sunfire";
            strengthLvSpr[1].spriteName = "qianghua_sunfire";
            strengthLvSpr[2].spriteName = "qianghua_sunfire";
        }
        else if (lv < 111)
        {
            strengthLvSpr[0].spriteName = "qianghua_sunfire";
            strengthLvSpr[1].spriteName = "qianghua_sunfire_box";
            strengthLvSpr[2].spriteName = "qianghua_sunfire_box";
        }
    }

    void OnDrag(Vector2 delta)
    {
        EquipmentDevour.Instance.equTagPanelCol.OnDrag(delta);
    }
}
