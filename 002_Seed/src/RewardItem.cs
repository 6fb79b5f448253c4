using UnityEngine;
using Seed =DG_Script._MyUGUI_.UISeed;

public class RewardItem : MonoBehaviour
{
	public DynamicTexture icon;

	public UILabel name;

	public UILabel num;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
