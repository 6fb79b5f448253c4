/*
 * Writes values into optional labels and two progress bars. Each setter does nothing unless its
 * own widgets are assigned. A bar's width comes from its PercentToVal component given val / max,
 * and a value of 0 disables the bar instead. The label reads "val/max", e.g. "3/10". Attack and
 * protect labels show nothing for 0.
 */
using UnityEngine;

public class Prop : MonoBehaviour
{
    public UILabel attlabel;
    public UILabel protectlabel;
    public UILabel lvlabel;
    public UILabel qualabel;
    public UISprite progressLvlBar;
    public UISprite progressPowerBar;
    public UILabel prop;
    public UILabel prop2;
    public GameObject swallowobj;
    public GameObject flyobj;
    public UILabel lvllimit;
    public UILabel flylimit;
    public UILabel noflyup;
    void Start()
    {

    }

    void Update()
    {

    }

    public void SetPower(int val, int max)
    {
        if (qualabel != null && progressPowerBar != null)
        {
            // Cast to float so the ratio is fractional: 3 of 10 gives 0.3, not 0.
            float percent = (float)val / (float)max;
            if (val == 0)
            {
                progressPowerBar.enabled = false;
            }
            else
            {
                progressPowerBar.enabled = true;
                PercentToVal pv = progressPowerBar.transform.GetComponent<PercentToVal>();
                // GetVal's result is truncated to a whole pixel width.
                int width = (int)pv.GetVal(percent);
                progressPowerBar.width = width;

            }
            qualabel.text = val.ToString() + "/" + max;
        }
    }


    public void SetLevel(int val, int max)
    {
        if (lvlabel != null && progressLvlBar != null)
        {
            // Same float ratio as SetPower, here for the level bar.
            float percent = (float)val / (float)max;
            if (val == 0)
            {
                progressLvlBar.enabled = false;
            }
            else
            {
                progressLvlBar.enabled = true;
                PercentToVal pv = progressLvlBar.transform.GetComponent<PercentToVal>();
                int width = (int)pv.GetVal(percent);
                progressLvlBar.width = width;

            }
            lvlabel.text = val.ToString() + "/" + max;
        }
    }

    public void SetAtt(int val)
    {
        if (attlabel != null)
        {
            // Zero shows blank text rather than "0"; SetProtect does the same.
            if (val == 0)
            {
                attlabel.text = string.Empty;
            }
            else
            {
                attlabel.text = val.ToString();
            }
        }
    }

    public void SetProtect(int val)
    {
        if (protectlabel != null)
        {
            if (val == 0)
            {
                protectlabel.text = string.Empty;
            }
            else
            {
                protectlabel.text = val.ToString();
            }
        }
    }
}
