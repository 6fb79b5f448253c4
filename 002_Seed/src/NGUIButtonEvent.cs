using UnityEngine;

/// <summary>
/// A button: a click sends its event, with its Tag as the message, to the handler a frame
/// registered under that name.
/// </summary>
public class NGUIButtonEvent : MonoBehaviour
{
    public string EventName;
    public string Tag;
    public bool ButtonEnable = true;

    void OnClick()
    {
        if (ButtonEnable && !string.IsNullOrEmpty(EventName))
            Seed.App.game.guiMgr.sendEvnet(EventName, Tag);
    }
}
