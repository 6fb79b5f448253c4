/*
 * Holds the UI for one resource stage entry. Setting Enable to a non-empty level text hides the
 * enter button and shows that text; an empty value leaves the button as it was.
 */
using UnityEngine;

public class ResourceTaskItem : MonoBehaviour
{
	public UILabel Level;

	public UILabel Stamina;

	public DynamicTexture Icon;

	public DynamicTexture Bg;

	public NGUIButtonEvent Button_Enter;

	public Transform[] Stars = new Transform[7];

	public string Enable
	{
		set
		{
			if (!string.IsNullOrEmpty(value))
			{
				Button_Enter.transform.localScale = Vector3.zero;
			}
			Level.text = value;
		}
	}
}
