/*
 * Match result header: IsWin hides the title that doesn't apply, and PrivateReward either hides
 * the reward block when the value is empty or writes the text into its child named label.
 */
using UnityEngine;

public class PVPReport : MonoBehaviour {
    public Transform TitleWin;
    public Transform TitleLose;
    public Transform Reward; 

//  队伍
	public PVPReportTeam[] pvpteams = new PVPReportTeam[2];


	public static PVPReport Instance = null;
    /// <summary>
    /// Only the opposite title is shrunk; the matching one keeps whatever scale it already has.
    /// </summary>
    public void IsWin(bool isWin)
    {
        if (isWin)
        {
            TitleLose.localScale = Vector3.zero;
        }
        else
        {
            TitleWin.localScale = Vector3.zero;
        }
    }

    public string PrivateReward
    {
        set
        {
            if (string.IsNullOrEmpty(value)) Reward.localScale = Vector3.zero;
            else
            {
                Reward.FindChild("label").GetComponent<UILabel>().text = value;
            }
        }
    }

    void Awake()
    {
        Instance = this;
    }
}
