/*
 * One download row. init sets its name and tags both buttons with the row id, SetButtonStatus
 * picks which of start and stop is visible, and SetExp draws a progress bar and a val/max label.
 */
using UnityEngine;

public class DownLoadItem : MonoBehaviour
{

    public UILabel nameLabel;

    public UISprite progressExpBar;

    public UILabel expvalue;

    public GameObject start;

    public GameObject stop;

    public DownLoadItem()
    {

    }

    public void init(string tag,string name,int nStatus)
    {
        nameLabel.text = name;

        NGUIButtonEvent startComponent = start.gameObject.GetComponent<NGUIButtonEvent>();
        startComponent.Tag = tag;
        NGUIButtonEvent stopComponent = stop.gameObject.GetComponent<NGUIButtonEvent>();
        stopComponent.Tag = tag;

        // On init, status 0 shows stop and any other value shows start.
        if(nStatus == 0)
        {
            start.SetActive(false);
            stop.SetActive(true);
        }
        else
        {
            start.SetActive(true);
            stop.SetActive(false);
        }
    }

    public void SetButtonStatus(int nStatus)
    {
		// 0 hides both buttons, 1 shows stop and 2 shows start; other values leave them unchanged.
		if(nStatus == 0)
		{
			start.SetActive(false);
			stop.SetActive(false);
		}
		else if(nStatus == 1)
		{
			start.SetActive(false);
			stop.SetActive(true);		
		}
		else if(nStatus == 2)
		{
			start.SetActive(true);
			stop.SetActive(false);
		}
    }

    public void SetExp(int val, int max)
    {
        if (expvalue != null && progressExpBar != null)
        {
            // This is float division, so max 0 gives infinity or NaN instead of an exception. val
            // 0 hides the bar entirely.
            float w = (float)val / (float)max;
            if (val == 0)
            {
                progressExpBar.enabled = false;
            }
            else
            {
                progressExpBar.enabled = true;
                // A PercentToVal component must sit on the bar, and its GetVal maps the fraction
                // to the bar width. Example: 30 of 120 passes 0.25.
                PercentToVal ptv = progressExpBar.transform.GetComponent<PercentToVal>();
                progressExpBar.width = (int)ptv.GetVal(w);
            }

            expvalue.text = val.ToString() + "/" + max.ToString();
        }
    }
}
