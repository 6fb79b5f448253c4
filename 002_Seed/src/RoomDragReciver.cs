/*
 * When a move finishes, sets the room list controller's State back to 0, if that controller
 * exists.
 */
using UnityEngine;
using Seed;

public class RoomDragReciver : MonoBehaviour
{
	private void OnMoveComplete()
	{
		if (RoomListController.Instance != null)
		{
			RoomListController.Instance.State = 0;
		}
	}
}
