// Stand-in for NGUI: the widgets UIWidget, UILabel, UISprite and UITexture. Nothing is drawn; they keep what the scripts set.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField] Color mColor = Color.white;
    [SerializeField] Pivot mPivot = Pivot.Center;
    [SerializeField] int mWidth = 100;
    [SerializeField] int mHeight = 100;
    [SerializeField] int mDepth;

    public Color color { get { return mColor; } set { mColor = value; } }

    public float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int width { get { return mWidth; } set { mWidth = value; } }
    public int height { get { return mHeight; } set { mHeight = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

    /// <summary>Sets the pivot only (no widget is moved here).</summary>
    public Pivot rawPivot { get { return mPivot; } set { mPivot = value; } }

    /// <summary>Nothing is drawn, so there is no pixel size to snap to.</summary>
    public virtual void MakePixelPerfect() { }

    /// <summary>Nothing is drawn, so there is nothing to rebuild.</summary>
    public void MarkAsChanged() { }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    /// <summary>Shows the number value (the roll from 'from' is not animated here). A format with '#' puts the
    /// number in its place ("#%" gives "12%"); an empty format shows the number alone.</summary>
    public void SetNumber(int value, int from, string format)
    {
        string number = value.ToString();
        text = string.IsNullOrEmpty(format) ? number : format.Contains("#") ? format.Replace("#", number) : number + format;
    }
}

public class UISprite : UIWidget
{
    [SerializeField] string mSpriteName = "";
    [SerializeField] float mFillAmount = 1f;

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = value < 0f ? 0f : value > 1f ? 1f : value; }
    }
}

public class UITexture : UIWidget
{
    [SerializeField] Texture mTexture;

    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}
