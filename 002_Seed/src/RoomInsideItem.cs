/*
 * Holds the UI for one seat in the room lobby. Its properties mostly write straight to labels and
 * sprites; ID, IsMaster, Mark and VIP also switch parts on or off. A click reports the seat's user
 * id and Side through the game's GUI event manager.
 */
using UnityEngine;
using Seed;

public class RoomInsideItem : MonoBehaviour
{
	public Transform iObject;

	public UISprite headIcon;

	public UILabel name;

	public UILabel level;

	public UILabel winNum;

	public UILabel server;

	public UISprite signal;

	public Transform master;

	public Transform mark;

	public UISprite mark_light;

	public Transform fightValue;

	public Transform selectTrans;

	public Transform vip;

	public UILabel waiting;

	/// <summary>
	/// Set by RoomInside.AddSeat to the seat's index, and sent along with every click.
	/// </summary>
	public int Side = -1;

	private long id = -1;

	public long ID
	{
		get { return id; }
		set
		{
			id = value;
			// An ID of -1 marks an empty seat: the player details are hidden, the waiting label is
			// shown and the head icon is reset to "character_none".
			if (id == -1)
			{
				iObject.localScale = Vector3.zero;
				waiting.gameObject.SetActive(true);
				headIcon.spriteName = "character_none";
			}
			else
			{
				iObject.localScale = new Vector3(1, 1, 1);
				waiting.gameObject.SetActive(false);
			}
		}
	}

	public string HeadIcon
	{
		get { return headIcon.spriteName; }
		set { headIcon.spriteName = value; }
	}

	public string Name
	{
		get { return name.text; }
		set { name.text = value; }
	}

	public string Level
	{
		get { return level.text; }
		set { level.text = value; }
	}

	public string WinNum
	{
		get { return winNum.text; }
		set { winNum.text = value; }
	}

	public string Server
	{
		get { return server.text; }
		set { server.text = value; }
	}

	public int Signal
	{
		// Picks a signal sprite by name, for example 3 gives "signal_3".
		set { signal.spriteName = "signal_" + value.ToString(); }
	}

	public bool Select
	{
		get { return selectTrans.transform.localScale != Vector3.zero; }
		set
		{
			if (value)
			{
				selectTrans.transform.localScale = new Vector3(1, 1, 1);
			}
			else
			{
				selectTrans.transform.localScale = Vector3.zero;
			}
		}
	}

	public bool IsMaster
	{
		get { return master.transform.localScale != Vector3.zero; }
		set
		{
			// The master icon and the mark are shown one at a time; each null check skips a
			// reference that is not assigned.
			if (value)
			{
				if (master != null)
				{
					master.transform.localScale = new Vector3(1, 1, 1);
				}
				if (mark != null)
				{
					mark.localScale = Vector3.zero;
				}
			}
			else
			{
				if (master != null)
				{
					master.transform.localScale = Vector3.zero;
				}
				if (mark != null)
				{
					mark.localScale = new Vector3(1, 1, 1);
				}
			}
		}
	}

	public int Mark
	{
		// Returns 0 when the light is hidden and 1 when it shows the "choose" sprite.
		get
		{
			if (mark_light.transform.localScale == Vector3.zero)
			{
				return 0;
			}
			if (mark_light.spriteName == "choose")
			{
				return 1;
			}
			if (mark_light.spriteName == "choose")
			{
				return 2;
			}
			return 0;
		}
		set
		{
			if (value == 0)
			{
				mark_light.transform.localScale = Vector3.zero;
			}
			else
			{
				mark_light.transform.localScale = new Vector3(1, 1, 1);
				if (value == 1)
				{
					mark_light.spriteName = "choose";
				}
				else if (value == 2)
				{
					mark_light.spriteName = "choose";
				}
			}
		}
	}

	public int FightValue
	{
		set { fightValue.FindChild("value").GetComponent<UILabel>().text = value.ToString(); }
	}

	public int VIP
	{
		set
		{
			vip.transform.localScale = new Vector3(1, 1, 1);
			// A VIP level of 0 hides the badge, but the number label is still set.
			if (value == 0)
			{
				vip.transform.localScale = Vector3.zero;
			}

			vip.FindChild("num").GetComponent<UILabel>().text = value.ToString();
		}
	}

	public void OnClick()
	{
		// The payload is "id,Side", for example "-1,3" for a click on empty seat 3.
		Seed.App.game.guiMgr.sendEvnet("RoomInside_ClickSeat", id + "," + Side.ToString());
	}
}
