using UnityEngine;

/// <summary>
/// One equipment slot display: item id, icon, level and five devour marks.
/// </summary>
public class ProfileEquipmentItem : MonoBehaviour
{
    /// <summary>
    /// 道具Id
    /// </summary>
    public int Id;

	//开始端午
	public UISprite bg;
	public UISprite Cover;
	//结束端午
	/// <summary>
    /// 道具图标
    /// </summary>
    public DynamicTexture Icon;
    /// <summary>
    /// 显示等级
    /// </summary>
    public UILabel Level;

	public UISprite[] devour = new UISprite[5];
}
