using UnityEngine;

/// <summary>
/// The crossing-gate map; a drag on the map or on one of its cells scrolls it. Its file is not
/// named Pass.cs because that name holds the map's cells and the other pass screens.
/// </summary>
public class Pass : MonoBehaviour
{
    public static Pass Instance = null;

    public UIPanelController mapPanelCol;
    public PassMapItem curPassItem;
    public PassMapItem curBoxItem;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void OnDrag(Vector2 delta)
    {
        mapPanelCol.OnDrag(delta);
    }
}
