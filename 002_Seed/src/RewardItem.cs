/*
 * Holds the icon, name and count references for one reward entry; its Start and Update are empty.
 */
using UnityEngine;
using Seed;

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
