/*
 * Handles one inlay slot. Setters fill the type background, the icon, one or two property lines,
 * the up and plus markers, and a locked state. Every release sends Equipment_ClickInlayItem with
 * the slot's Id, subject to the shared 0.3 second gap between clicks. Unlike the diamond and jewel
 * slots, it keeps no drag flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Seed;

public class EquipmentInlayItem : MonoBehaviour
{
    public int Id = -1;
    public DynamicTexture Icon;
    public UISprite qualityBg;
    public UISprite upBg;
    public UISprite plusBg;
    public UISprite chain;
    public UISprite lockIcon;
    public UILabel[] prop;

    public int ItemId = -1;

    void OnPress(bool pressed)
    {
        if (pressed)
        {
            return;
        }

        if (NGUICommonTools.sNextClickTime < UnityEngine.Time.realtimeSinceStartup)
        {
            Seed.App.game.guiMgr.sendEvnet("Equipment_ClickInlayItem", Id.ToString());
            NGUICommonTools.sNextClickTime = UnityEngine.Time.realtimeSinceStartup + 0.3f;
        }
    }
    /// <summary>
    /// 显示材料类型
    /// </summary>
    /// <param name="typeIcon"></param>
    public void SetType(string typeIcon)
    {
        qualityBg.spriteName = typeIcon;
    }

    /// <summary>
    /// 设置图标
    /// </summary>
    /// <param name="icon"></param>
    public void SetIcon(string icon)
    {
        Icon.SetTexture(icon);
    }

    public void SetIsUp(bool isUp, bool canFill)
    {
        if (isUp)
        {
            upBg.enabled = true;
        }
        else
        {
            upBg.enabled = false;
        }

        if (canFill)
        {
            plusBg.enabled = true;
        }
        else
        {
            plusBg.enabled = false;
        }
    }

    public void InitTip()
    {
        // Each call adds another pair of components, because AddComponent does not reuse existing
        // ones. EquipmentInlayItems calls this once for each new slot.
        MoveInCircle upMic = upBg.gameObject.AddComponent<MoveInCircle>();
        upMic.end = new Vector3(0, 10, 0);
        upMic.time = 0.3f;

        ScaleInCircle plusSic = plusBg.gameObject.AddComponent<ScaleInCircle>();
        plusSic.end = new Vector3(0.2f, 0.2f, 0.2f);
        plusSic.time = 0.5f;
    }

    /// <summary>
    /// 设置属性
    /// </summary>
    /// <param name="prop0"></param>
    /// <param name="prop1"></param>
    public void SetProp(string prop0, string prop1 = "")
    {
        // A null or empty second property puts the first line alone at y = -5 and blanks the
        // second line. Two properties sit at y = 12 and y = -20.
        if (String.IsNullOrEmpty(prop1))
        {
            prop[0].transform.localPosition = new Vector3(54, -5, 0);
            prop[0].text = prop0;
            prop[1].text = string.Empty;
        }
        else
        {
            prop[0].transform.localPosition = new Vector3(54, 12, 0);
            prop[0].text = prop0;
            prop[1].transform.localPosition = new Vector3(54, -20, 0);
            prop[1].text = prop1;
        }
    }

    public void SetLock(bool isLock)
    {
        // Locking hides the up and plus markers and removes the icon. Unlocking only hides the
        // chain and the lock, so SetIsUp and SetIcon must be called again to restore the rest.
        if (isLock)
        {
            chain.enabled = true;
            lockIcon.enabled = true;
            upBg.enabled = false;
            plusBg.enabled = false;
            Icon.Remove();
        }
        else
        {
            chain.enabled = false;
            lockIcon.enabled = false;
        }
    }
    
}
