/*
 * Fills a rune panel whose slots are parallel arrays of icon, background and check sprites
 * addressed by one index. Its methods also place a highlight effect on a chosen slot, and they
 * switch between the rune content and a "not open" hint label.
 */
using UnityEngine;

public class RuneItems : MonoBehaviour {
    public UISprite[] Icon;
    public UISprite[] IconBg;
    public UISprite[] checkBg;

    public UILabel instruction;//简介
    public UILabel costLab;//化为
    public UILabel btnLab;//按钮图标
    public Transform runesEffect;

    public Transform RuneTran;
    public UILabel runeOpenTran; //没有开启时显示内容

    public Transform activeBtn;//可以激活按钮
    public Transform disActiveBtn;//不可激活按钮
    public UILabel showLab;//不可激活原因
    public void SetItemIcon(int index, string icon, bool isLock)
    {
        // Locked slots show the lock sprite at 78×78, and unlocked ones show their own icon at
        // 39×39.
        if (isLock)
        {
            Icon[index].spriteName = "fuwen_locked";
            Icon[index].width = 78;
            Icon[index].height = 78;
        }
        else
        {
            Icon[index].spriteName = icon;
            Icon[index].width = 39;
            Icon[index].height = 39;
        }
    }
    public void SetItemIconBg(int index,int career)
    {
        // Careers 0 to 4 each pick a background sprite; any other value leaves the current sprite
        // unchanged.
        switch (career)
        {
            case 0://金刚
                IconBg[index].spriteName = "hou_fuwen_bg_cool";
                break;
            case 1://猴子
                IconBg[index].spriteName = "hou_fuwen_bg";
                break;
            case 2://虎
                IconBg[index].spriteName = "hu_fuwen_bg";
                break;
            case 3://鬼头
                IconBg[index].spriteName = "tu_fuwen_bg";
                break;
            case 4://牛
                IconBg[index].spriteName = "niu_fuwen_bg";
                break;


        }
    }
    public void SetCheck(int index, bool isEnable)
    {
        checkBg[index].enabled = isEnable;
    }

    public void SetClickItemEffectByIndex(int index)
    {
        // Uses world position, so the effect lands on the icon whatever its parent.
        runesEffect.position = Icon[index].transform.position;
    }
    public void SetOpenRune(bool isOpen, string openHint)
    {
        // Open shows the rune content and hides the hint. Closed hides the content by scaling it
        // to zero and shows openHint instead.
        if (isOpen)
        {
            RuneTran.localScale = Vector3.one;
            runeOpenTran.enabled = false;

           

        }
        else
        {
            RuneTran.localScale = Vector3.zero;
            runeOpenTran.enabled = true;
            runeOpenTran.text = openHint;
        }
    }
}
