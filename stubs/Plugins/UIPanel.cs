// Stand-in for NGUI: UIPanel, UIRoot, UICamera and UIInput, holding the values the scripts read and set.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] Vector4 mClipRange;

    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = value < 0f ? 0f : value > 1f ? 1f : value; }
    }

    public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }
}

public class UIRoot : MonoBehaviour
{
    /// <summary>The UI height in virtual pixels; the screen's height by default.</summary>
    public int activeHeight = 720;
}

/// <summary>NGUI's event camera; taps are sent by the host's Player instead.</summary>
public class UICamera : MonoBehaviour
{
}

public class UIInput : MonoBehaviour
{
    [SerializeField] string mValue = "";

    public string value
    {
        get { return mValue; }
        set { mValue = value ?? ""; }
    }
}
