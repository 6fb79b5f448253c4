/*
 * On start, gives every listed widget the same depth and marks each as changed so it is redrawn.
 */
using UnityEngine;

public class CustomTipAdapter : MonoBehaviour
{
    public UIWidget[] widgets;
    public int depth;
    // Use this for initialization
    void Start()
    {
        foreach (UIWidget widget in widgets)
        {
            widget.depth = depth;
            widget.MarkAsChanged();
        }
    }
}
