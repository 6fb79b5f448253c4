using System;
using UnityEngine;

/// <summary>
/// Scrolls a list up and down: a drag moves trans on its local y between top and bottom, and a
/// released drag glides on, slowing each frame. finishEventCallBack is called when a move ends.
/// Callers set bottom to the length of the list that does not fit in view (0 when all fits).
/// </summary>
public class UIPanelController : MonoBehaviour
{
    public Transform trans;
    public Transform Arrow_bottom;
    public float bottom = 0f;
    public int top = 0;
    public Action finishEventCallBack;

    // The speed the last drag left behind, in units a frame; it shrinks by this factor each frame
    // and the glide stops below the minimum.
    private const float InertiaDamping = 0.9f;
    private const float InertiaMin = 0.5f;
    private float inertia = 0f;
    private bool draggedThisFrame = false;

    public void OnDrag(Vector2 delta)
    {
        MoveBy(delta.y);
        inertia = delta.y;
        draggedThisFrame = true;
    }

    /// <summary>
    /// Moves at once by the drag, with no glide afterwards.
    /// </summary>
    public void OnDragCantInertia(Vector2 delta)
    {
        inertia = 0f;
        MoveBy(delta.y);
        MoveFinished();
    }

    /// <summary>
    /// Sets bottom from the total length of the list: the part longer than the panel's clip
    /// height, or 0 when the whole list fits.
    /// </summary>
    public void SetBottomByObjsTotalLength(int length)
    {
        float viewLength = 0f;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            viewLength = panel.clipRange.w;
        }
        bottom = length - viewLength;
        if (bottom < 0f)
        {
            bottom = 0f;
        }
    }

    void Update()
    {
        // A drag moves the list itself; the glide starts on the first frame without one.
        if (draggedThisFrame)
        {
            draggedThisFrame = false;
            return;
        }
        if (inertia == 0f)
        {
            return;
        }
        inertia *= InertiaDamping;
        if (Math.Abs(inertia) < InertiaMin)
        {
            inertia = 0f;
            MoveFinished();
            return;
        }
        MoveBy(inertia);
    }

    private void MoveBy(float dy)
    {
        Vector3 pos = trans.localPosition;
        float y = pos.y + dy;
        if (y > bottom)
        {
            y = bottom;
        }
        if (y < top)
        {
            y = top;
        }
        pos.y = y;
        trans.localPosition = pos;
    }

    private void MoveFinished()
    {
        if (finishEventCallBack != null)
        {
            finishEventCallBack();
        }
    }
}
