/// <summary>
/// State shared by the NGUI item buttons.
/// </summary>
public class NGUICommonTools
{
    /// <summary>
    /// Time.realtimeSinceStartup before which item clicks are ignored, so that one tap does not
    /// act twice.
    /// </summary>
    public static float sNextClickTime = 0f;
}
