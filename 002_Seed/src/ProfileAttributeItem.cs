using UnityEngine;
using ClientNet;

/// <summary>
/// One attribute row: name, value, attribute id and its button.
/// </summary>
public class ProfileAttributeItem : MonoBehaviour
{
    /// <summary>
    /// 属性名称
    /// </summary>
    public UILabel AtName;
    /// <summary>
    /// 属性值
    /// </summary>
    public UILabel AtValue;

    /// <summary>
    /// 属性Id
    /// </summary>
    public int attId;

    /// <summary>
    /// 按钮事件
    /// </summary>
    public NGUIButtonEvent buttonEvent;
    void Start()
    {

    }
    void Update()
    {

    }
}
