using UnityEngine;

/// <summary>
/// One row of the activity screen's list: two lines of text, its place in the list and the
/// activity it stands for.
/// </summary>
public class MainActivityItem : MonoBehaviour
{
    public UILabel desc1;
    public UILabel desc2;
    public int id;
    public long itemid;
}
