/*
 * A collapsible group of title rows. SetInfo clones one ProfileTitleItem per entry 90 units apart
 * and starts collapsed. Spacing grows from 45 by 90 per item, e.g. 3 items give 315, while
 * BaseSpacing stays at 45. A click toggles the group and asks Profile.Instance to restack every
 * group, so Profile must have woken first.
 */
using UnityEngine;

public class ProfileTitleTagItem : MonoBehaviour
{

    public UILabel titleLab;

    public Transform itemTra;

    public GameObject copyItem;

    public UIPanelController panelCol;

    public Transform plusTra;

    public Transform minusTra;



    private bool stateFlag = false;

    private float baseSpacing = 45;

    private float spacing = 45;
    public float BaseSpacing
    {
        get
        {
            return baseSpacing;
        }
    }

    public float Spacing
    {
        get
        {
            return spacing;
        }
    }

    public void SetInfo(ProfileTitleUIInfo.Tag tagInfo)
    {
        minusTra.localScale = Vector3.zero;

        titleLab.text = tagInfo.titleName;
        for (int i = 0; i < tagInfo.itemList.Count; i++)
        {
            GameObject item = Instantiate(copyItem) as GameObject;
            item.transform.parent = itemTra;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(0, i * -90, 0);

            // Added to the current value, so calling SetInfo again on the same object keeps adding
            // to the height.
            spacing += 90;

            ProfileTitleItem script = item.GetComponent<ProfileTitleItem>();
            script.SetInfo(tagInfo.itemList[i]);

        }

        itemTra.localScale = Vector3.zero;
        stateFlag = false;
    }

    public bool StateFlag
    {
        get
        {
            return stateFlag;
        }
    }
    /// <summary>
    /// stateFlag true means expanded. The branch hides or shows items for the old value, then the
    /// flag flips to match what is now shown.
    /// </summary>
    private void SetItemState()
    {
        if (stateFlag)
        {

            itemTra.localScale = Vector3.zero;
            plusTra.localScale = Vector3.one;
            minusTra.localScale = Vector3.zero;

        }
        else
        {
            itemTra.localScale = Vector3.one;
            plusTra.localScale = Vector3.zero;
            minusTra.localScale = Vector3.one;
        }
        stateFlag = !stateFlag;
    }

    void OnClick()
    {
        SetItemState();

        Profile.Instance.UpdateAllTitle();
    }
    void OnDrag(Vector2 delta)
    {
        panelCol.OnDrag(delta);
    }
}
