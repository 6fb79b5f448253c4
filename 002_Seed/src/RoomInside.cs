/*
 * Runs the room lobby view. It lays out seat slots from a hidden template and shows a start
 * countdown and a PVP match wait timer, both advanced every frame in Update. It also switches the
 * information panels for PVE, PVP or the end battle. Seats live in seatList in creation order, and
 * the SetSeat methods address them by that index, so AddSeat must run before any of them.
 */
using System.Collections.Generic;
using UnityEngine;
using Seed;

public class RoomInside : MonoBehaviour
{
	private void Awake()
	{
		Instance = this;
		// Going through the property hides the countdown label from the start.
		CountDown = 0.0f;
	}

	private void Start()
	{
		CopyItem.transform.localScale = Vector3.zero;
	}

	private void Update()
	{
		if (countdown > 0)
		{
			countdown -= Time.deltaTime;
			// The label rounds up, so 2.4 seconds left shows "3", and the label is hidden once the
			// timer reaches zero.
			Countdown.text = ((int) (countdown + 1)).ToString();
			if (countdown <= 0)
			{
				Countdown.transform.localScale = Vector3.zero;
			}
		}
		if (iswaittime)
		{
			// Reads the count through WaitTime, which adds one. For example, 61.3 elapsed seconds
			// shows as "01:02".
			waitTime += Time.deltaTime;
			WaitTimeLabel.text = FormatTime(WaitTime);
		}
	}

	/// <summary>
	/// Formats whole seconds as zero-padded mm:ss. For example, 125 becomes "02:05".
	/// </summary>
	private string FormatTime(int t)
	{
		int minute = t/60;
		int second = t%60;

		string minutestr = string.Empty;
		if (minute < 10)
		{
			minutestr = "0" + minute.ToString();
		}
		else
		{
			minutestr = minute.ToString();
		}
		string secondstr = string.Empty;
		if (second < 10)
		{
			secondstr = "0" + second.ToString();
		}
		else
		{
			secondstr = second.ToString();
		}

		return minutestr + ":" + secondstr;
	}

	public static RoomInside Instance = null;
	public Transform Info1;
	public Transform Info2;
	public Transform InformationPVE;
	public Transform InformationPVP;
	public Transform PVPTitle;
	public Transform PVETitle;
	public Transform InformationTheEndBattle;
	public GameObject CopyItem;
	public Transform Main;
	public UILabel ReadyTitle;
	public UILabel RoomID;
	public UILabel ChatMessage;
	public UILabel RoomTitle;
	public UILabel Coin;
	public UILabel Diamind;
	public UILabel Countdown;
	private float countdown = 0;

	public float CountDown
	{
		get { return countdown; }
		set
		{
			countdown = value;
			if (countdown <= 0)
			{
				Countdown.transform.localScale = Vector3.zero;
			}
			else
			{
				Countdown.transform.localScale = new Vector3(1, 1, 1);
			}
		}
	}

	public UILabel WaitTimeLabel;
	private float waitTime;
	private bool iswaittime = false;

	public int WaitTime
	{
		// Truncates the elapsed time and adds one, matching the rounding used in the setter's
		// first display.
		get { return ((int) waitTime + 1); }
		set
		{
			// A negative value stops the timer and hides both wait titles. Zero or more restarts
			// counting from that value.
			if (value < 0)
			{
				iswaittime = false;
				InformationPVP.Find("Title2").localScale = Vector3.zero;
				InformationPVP.Find("Title3").localScale = Vector3.zero;
			}
			else
			{
				iswaittime = true;
				InformationPVP.Find("Title2").localScale = new Vector3(1, 1, 1);
				InformationPVP.Find("Title3").localScale = new Vector3(1, 1, 1);
				waitTime = value;
				WaitTimeLabel.text = FormatTime((int) waitTime + 1);
			}
		}
	}

	public string MatchSuccess
	{
		set
		{
			// Stops the wait timer; the value is written to the label under Title2 in its place.
			iswaittime = false;
			InformationPVP.Find("Title2/Label").GetComponent<UILabel>().text = value;
		}
	}

	private Transform Information;
	private List<RoomInsideItem> seatList = new List<RoomInsideItem>();

	public List<RoomInsideItem> SeatList
	{
		get { return seatList; }
	}

	/// <summary>
	/// IsPVE, IsPVP and IsTheEndBattle only deactivate the panels that do not apply and never
	/// reactivate any, so each assumes everything starts active.
	/// </summary>
	public void IsPVE()
	{
		InformationPVP.gameObject.SetActive(false);
		InformationTheEndBattle.gameObject.SetActive(false);
		Info2.gameObject.SetActive(false);
	}

	public void IsPVP()
	{
		InformationPVE.gameObject.SetActive(false);
		InformationTheEndBattle.gameObject.SetActive(false);
		Info1.gameObject.SetActive(false);
	}

	public void IsTheEndBattle()
	{
		InformationPVE.gameObject.SetActive(false);
		InformationPVP.gameObject.SetActive(false);
	}

	public void AddSeat(int totalSeats)
	{
		// The seat count sets the row spacing and nudges Main vertically. Counts of 1 or above 8
		// keep the 100-unit spacing and leave Main where it is.
		int dd = 100;
		if (totalSeats == 2)
		{
			Main.localPosition += new Vector3(0, -25, 0);
		}
		else if (totalSeats == 3 || totalSeats == 4)
		{
			Main.localPosition += new Vector3(0, 20, 0);
			dd = 130;
		}
		else if (totalSeats == 5 || totalSeats == 6)
		{
			Main.localPosition += new Vector3(0, 30, 0);
			dd = 105;
		}
		else if (totalSeats == 7 || totalSeats == 8)
		{
			Main.localPosition += new Vector3(0, 45, 0);
			dd = 80;
		}

		for (int i = 0; i < totalSeats; i++)
		{
			GameObject child = Instantiate(CopyItem) as GameObject;
			child.transform.parent = Main;
			child.transform.localScale = new Vector3(1, 1, 1);
			int x = 250;
			if (i % 2 == 0)
			{
				x *= -1;
			}
			// Even indices go in the left column at x = -250 and odd ones on the right at x = 250,
			// two seats per row. For example, with 4 seats, i = 3 lands at (250, -110).
			child.transform.localPosition = new Vector3(x, -dd * (i / 2) + 20, 0);
			RoomInsideItem item = child.GetComponent<RoomInsideItem>();
			item.ID = -1;
			// This expression works out to i itself, so Side equals the seat's index in seatList.
			item.Side = (i / 2) * 2 + (i % 2);
			item.IsMaster = false;
			// Each new seat starts empty (ID -1) and not marked as room master.
			seatList.Add(item);
		}
	}

	/// <summary>
	/// seatId must be a valid index from 0 to one less than the number of seats that AddSeat has
	/// created.
	/// </summary>
	public void SetSeatId(int seatId, int userId)
	{
		seatList[seatId].ID = userId;
	}

	public void SetSeatIsMaster(int seatId, bool isMaster)
	{
		seatList[seatId].IsMaster = isMaster;
	}

	public void SetSeatSignal(int seatId, int signal)
	{
		seatList[seatId].Signal = signal;
	}

	public void SetSeatInformation(int seatId, string headicon, string name, string level, string winnum)
	{
		seatList[seatId].HeadIcon = headicon;
		seatList[seatId].Name = name;
		seatList[seatId].Level = level;
		seatList[seatId].WinNum = winnum;
	}

	public void SetSeatMark(int seatId, int mark)
	{
		seatList[seatId].Mark = mark;
	}
}
