/*
 * Passes drag deltas to whatever ModelControl delegate is assigned; drags are ignored while it is
 * null.
 */
using UnityEngine;

public class ProfileModelControl : MonoBehaviour
{

    public static ProfileModelControl Instance = null;

    public delModelControl ModelControl;

    void Awake()
    {
        Instance = this;
    }
    void OnDrag(Vector2 delta)
    {
        if (ModelControl != null)
        {
            ModelControl(delta);
        }
    }
}
