using UnityEngine;

/// <summary>
/// One tab of a UITapGroup. The active tab shows activeLab, an inactive one disActiveLab;
/// isChecked is the state it starts in. A click makes it the group's active tab.
/// </summary>
public class UITapItem : MonoBehaviour
{
    public UILabel activeLab;
    public UILabel disActiveLab;
    public string ItemId;
    public bool isChecked = false;

    void Start()
    {
        OnActive(isChecked);
    }

    public void OnActive(bool active)
    {
        isChecked = active;
        activeLab.gameObject.SetActive(active);
        disActiveLab.gameObject.SetActive(!active);
    }

    void OnClick()
    {
        // The group is the nearest parent that holds one.
        Transform parent = transform.parent;
        while (parent != null)
        {
            UITapGroup group = parent.GetComponent<UITapGroup>();
            if (group != null)
            {
                group.OnSwitchLab(this);
                return;
            }
            parent = parent.parent;
        }
    }
}
