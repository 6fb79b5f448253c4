using UnityEngine;

/// <summary>
/// A check box: a click checks or unchecks it (the UISprite on this object is its check mark,
/// shown while enabled) and sends its event with the new state ("True" or "False") as the
/// message. The frame may uncheck it again by disabling the sprite.
/// </summary>
public class NGUICheckEvent : MonoBehaviour
{
    public string EventName;

    void OnClick()
    {
        UISprite check = GetComponent<UISprite>();
        check.enabled = !check.enabled;
        if (!string.IsNullOrEmpty(EventName))
            Seed.App.game.guiMgr.sendEvnet(EventName, check.enabled.ToString());
    }
}
