using UnityEngine;

/// <summary>
/// A row of tabs of which one is active: switching to a tab activates it and deactivates the
/// others.
/// </summary>
public class UITapGroup : MonoBehaviour
{
    public UITapItem[] Items;

    public void OnSwitchLab(UITapItem item)
    {
        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].OnActive(Items[i] == item);
        }
    }
}
