/*
 * Fills in one row of the room browser. It shows the room id, name, player count, description,
 * stamina cost and up to three mode icons, and hides itself when the room id is empty. Clicks and
 * drags are passed on to RoomListController.Instance, when it exists.
 */
using UnityEngine;
using Seed;

public class RoomItemController : MonoBehaviour
{
	/// <summary>
	/// Eight sprite names; setModel indexes them with iconId, so iconId must be 0 to 7.
	/// </summary>
	private static string[] ModelIcon =
	{
		"mode_1_1",
		"mode_1_2",
		"mode_2_1",
		"mode_2_2",
		"mode_3_1",
		"mode_3_2",
		"mode_4_1",
		"mode_4_2"
	};

	public Transform transform;
	public UILabel roomId;
	public UISprite model1;
	public UISprite model2;
	public UISprite model3;
	public UILabel name;
	public UILabel people;
	public UILabel describe;
	public UILabel stamina;

	private int currentPeople = 0;
	private int maxPeople = 0;

	public string RoomId
	{
		get { return roomId.text; }
		set
		{
			roomId.text = value.ToString();
			// An empty id hides the whole row, which lets an unused row stay in place without
			// being shown.
			if (value == string.Empty)
			{
				transform.localScale = Vector3.zero;
			}
			else
			{
				transform.localScale = new Vector3(1, 1, 1);
			}
		}
	}

	public string Name
	{
		get { return name.text; }
		set
		{
			name.text = value;
		}
	}

	public int CurrentPeople
	{
		get { return currentPeople; }
		set
		{
			currentPeople = value;
			// Both setters rewrite the whole count label. For example, 3 current and 8 max shows
			// "(3/8)".
			people.text = "(" + currentPeople.ToString() + "/" + maxPeople.ToString() + ")";
		}
	}

	public int MaxPeople
	{
		get { return maxPeople; }
		set
		{
			maxPeople = value;
			people.text = "(" + currentPeople.ToString() + "/" + maxPeople.ToString() + ")";
		}
	}

	public string Describe
	{
		get { return describe.text; }
		set { describe.text = value; }
	}

	private string roomlabelId = string.Empty;

	public string RoomLabelId
	{
		get { return roomlabelId; }
		set { roomlabelId = value; }
	}

	public int Stamina
	{
		// Reads the number back from the label, so int.Parse throws if the label does not hold an
		// integer.
		get { return int.Parse(stamina.text); }
		set { stamina.text = value.ToString(); }
	}

	public void setModel(int modelId, int iconId)
	{
		UISprite sprite = null;
		if (modelId == 0)
		{
			sprite = model1;
		}
		else if (modelId == 1)
		{
			sprite = model2;
		}
		else if (modelId == 2)
		{
			sprite = model3;
		}
		// modelId 0, 1 and 2 select the first, second and third icon slot.
		sprite.spriteName = ModelIcon[iconId];
	}

	private void OnDrag(Vector2 delta)
	{
		if (RoomListController.Instance != null)
		{
			RoomListController.Instance.OnDrag(delta);
		}
	}

	private void OnClick()
	{
		// sNextClickTime is static and shared through NGUICommonTools, so a click on any row
		// blocks further clicks for 0.3 seconds of real time.
		if (NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup)
		{
			if (RoomListController.Instance != null)
			{
				RoomListController.Instance.ClickRoomItem(RoomId);
			}
			NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
		}
	}
}
