/*
 * One entry in a scrolling list. Its setters fill the name, icon, border sprite and lock text, and
 * drags are forwarded to the panel controller so the list scrolls.
 */
using UnityEngine;

public class DefendBookItem : MonoBehaviour
{
    public UILabel NameLab;
    public UILabel lockLab;
    public Transform lockTran;
    public DynamicTexture Icon;
    public UISprite qulity;
    public UISprite defendIcon;
    public UIPanelController PanelController;
    public void SetIconBorder(string icon)
    {
        qulity.spriteName = icon;
    }
    public void SetIcon(string icon)
    {
        // A null or empty icon name shows the default defendIcon sprite instead; the texture call
        // is still made first.
        Icon.SetTexture(icon);
        if (string.IsNullOrEmpty(icon))
        {
            defendIcon.enabled = true;
        }
        else
        {
            defendIcon.enabled = false;
        }
    }
    public void SetName(string name)
    {
        NameLab.text = name;
    }
    public void SetLockInfo(string request)
    {
        lockLab.text = request;
    }
    public void SetLock(bool isLock)
    {
        // The lock overlay is shown or hidden by scale, not by deactivating it.
        if (isLock)
        {
            lockTran.localScale = Vector3.one;
        }
        else
        {
            lockTran.localScale = Vector3.zero;
        }
    }
    void OnDrag(Vector2 delta)
    {
        PanelController.OnDrag(delta);
    }
}
