/*
 * Fills one tab of the recharge activity list with its name label, a count badge, a selected mark
 * and the button tag. It also passes drags on to the tab list's panel.
 */
using UnityEngine;

public class RechargeActivityTag : MonoBehaviour
{
    public UILabel nameLab;
    public UILabel numbLab;
    public Transform numbTra;
    public Transform selectTra;
    private int index;
    public NGUIButtonEvent buttonEvent;
    public void SetInfo(RechargeActivityUIInfo.TagInfo info)
    {
        index = info.uiId;
        nameLab.text = info.iconName;
        // The badge appears only for counts above zero; zero or a negative count hides it and
        // leaves its old text in place.
        if (info.numb > 0)
        {
            numbLab.text = info.numb.ToString();
            numbTra.localScale = Vector3.one;
        }
        else
        {
            numbTra.localScale = Vector3.zero;
        }
        if (info.isSelect)
        {
            selectTra.localScale = Vector3.one;
        }
        else
        {
            selectTra.localScale = Vector3.zero;
        }
        buttonEvent.Tag = info.type + "," + info.activityId;
    }

    void OnDrag(Vector2 delta)
    {
        RechargeActivity.instance.tagPanelController.OnDrag(delta);
    }
}
