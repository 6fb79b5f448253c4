/*
 * Builds one team's PVP scoreboard. AddUser clones a hidden template row per player, stacks the
 * rows 50 units apart, staggers their fade-in and keeps running kill and death totals. A row
 * flagged as last gets Showfinish as its callback, so the win or fail icon pops in when that row
 * is half faded in, provided SetWinState set a positive state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PVPReportTeam : MonoBehaviour {
	public GameObject CopyItem;
    public UISprite winIcon;
	public UILabel totalkillnum;
	public UILabel totalkillednum;

	private int totalkillnum_value;
	private int totalkillednum_value;

    private int totalscroe_value;
    private int totalcups_value;
    /// <summary>
    /// 0 leaves the icon hidden; positive values let Showfinish show it, and 2 also switches it to
    /// the fail sprite.
    /// </summary>
    private int winIconState;

	private List<PVPReportItem> reportitems = new List<PVPReportItem>();

    void Awake()
    {
        // The template and the icon start at zero scale; clones get scale one in AddUser.
        CopyItem.transform.localScale = Vector3.zero;
        winIcon.transform.localScale = Vector3.zero;
    }

	void Start () {
	
	}

    /// <summary>
    /// 增加一列
    /// </summary>
    /// <param name="id">序号</param>
    /// <param name="name">用户名</param>
    /// <param name="killnum">击杀数值</param>
    /// <param name="killednum">被击杀数值</param>
    /// <param name="league_icon">公会图片</param>
    /// <param name="score">分数</param>
    /// <param name="cups">奖觉</param>
    /// <param name="ismyself">是不是自己</param>
    /// <param name="thelastone">是不是最后一个</param>
    public void AddUser(int id, string name, int killnum, int killednum, string league_icon, int score, int cups, bool ismyself, bool thelastone = false)
    {
        GameObject objitem = Instantiate(CopyItem) as GameObject;
        objitem.transform.parent = CopyItem.transform.parent;
        objitem.transform.localScale = new Vector3(1f, 1, 1);
        // Rows stack downward by count: the third row (Count 2) sits 100 units below the template
        // and starts fading at 0.2 + 0.25*2 = 0.7 s.
        objitem.transform.localPosition = CopyItem.transform.localPosition + new Vector3(0, -50 * reportitems.Count, 0);

        PVPReportItem temp = objitem.GetComponent<PVPReportItem>();
		temp.delay = 0.2f + 0.25f * reportitems.Count;
		temp.circle = 0.5f;

        temp.number.text = id.ToString();
        temp.name.text = name;
        temp.killnum.text = killnum.ToString();
        temp.killednum.text = killednum.ToString();
		// A negative cup change shows its absolute value in red and keeps the icon child; zero or
		// more shows in green and hides that icon.
		if (cups < 0){
            temp.cups.FindChild("new").GetComponent<UILabel>().text = (-cups).ToString();
            temp.cups.FindChild("new").GetComponent<UILabel>().color = new Color(1,0,0,1);
        }else{
            temp.cups.FindChild("new").GetComponent<UILabel>().text = cups.ToString();
            temp.cups.FindChild("new").GetComponent<UILabel>().color = new Color(0.5058824f, 0.93333334f, 0.654902f, 1f);
            temp.cups.FindChild("icon").localScale = Vector3.zero;
        }
        
        // The total label shows the score argument.
        temp.cups.FindChild("total").GetComponent<UILabel>().text = score.ToString();
        Transform _icon = temp.cups.FindChild("league");
        _icon.FindChild("icon").GetComponent<UISprite>().spriteName = league_icon;

        if (ismyself){
            temp.IsMyself();
        }

        // Each flagged row triggers Showfinish when it reaches half opacity.
        if (thelastone)
        {
			temp.showfinish = Showfinish;
        }

        reportitems.Add(temp);

		// Totals accumulate across calls and are not reset anywhere in this class.
		totalkillnum_value += killnum;
		totalkillednum_value += killednum;

        totalkillnum.text = totalkillnum_value.ToString();
        totalkillednum.text = totalkillednum_value.ToString();
    }

	public void Showfinish(int id){
        if (winIconState > 0)
        {
            // Pops from triple size down to normal over 0.3 s.
            winIcon.transform.localScale = new Vector3(3f, 3f, 1f);
            iTween.ScaleTo(winIcon.gameObject, new Vector3(1f, 1f, 1f), 0.3f);
        }
	}

    public void SetWinState(int win)
    {
        winIconState = win;
        // Any other positive value keeps the sprite already set on the icon.
        if (win == 2)
        {
            winIcon.spriteName = "fail_icon";
        }
    }
}
