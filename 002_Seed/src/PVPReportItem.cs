/*
 * One scoreboard row that fades in after a delay. Update counts delay down, then raises the panel
 * alpha at circle per second and calls showfinish with id once, when alpha first passes 0.5.
 */
using UnityEngine;

public class PVPReportItem : MonoBehaviour {

    public UILabel number;		// 序号
	public UILabel name;		// 名字
	public UILabel killnum;		// 击杀
	public UILabel killednum;	// 被击杀
    public Transform cups;      // 获得杯数
    public int id;
    public deleshowfinish showfinish;
    private UIPanel panel;
    private bool startani = false;
	public float delay = 5;
	public float circle = 1;
    private bool notice = true;

    // 自己
    public void IsMyself()
    {
        // Marks the player's own row by tinting the name and both kill labels with one fixed
        // color; the number label is left unchanged.
        Color _my = new Color(0.9843137f,0.9372549f,0.31764707f,1);
        name.color = _my;
        killnum.color = _my;
        killednum.color = _my;
    }

	void Awake(){
		panel = this.GetComponent<UIPanel> ();
		// A circle of zero leaves the row's alpha untouched here.
		if (circle != 0){
			panel.alpha = 0;
		}
	}

    void Start () {
	
	}

	void Update () {
	    if (delay >= 0){
			delay -= Time.deltaTime;
			if (delay <= 0){
				// Setting delay to -1 keeps the countdown from running again.
				delay = -1;
				startani = true;
			}
		}

		if (startani && panel.alpha < 1){
			// With circle 0.5 the fade takes 2 s, and showfinish fires about 1 s in.
			panel.alpha += circle * Time.deltaTime;
			if (notice && panel.alpha > 0.5f){
				notice = false;

                if (showfinish != null)
                {
                    showfinish(id);
                }
			}
			if(panel.alpha >= 1){
				panel.alpha = 1;
				startani = false;
			}
		}
	}
}
