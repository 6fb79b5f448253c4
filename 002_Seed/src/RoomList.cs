/*
 * Single-instance holder for the room list screen's two page controllers, its chat line and its
 * currency labels.
 */
using UnityEngine;
using Seed;

public class RoomList : MonoBehaviour
{
	void Awake()
	{
		Instance = this;
	}

	public static RoomList Instance = null;

	public RoomListController Page1;
	public RoomListController Page2;
	public UILabel ChatMessage;
	public UILabel Diamind;
	public UILabel Coin;
}
