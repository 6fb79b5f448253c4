/*
 * One worker slot in Dig's menu. It shows one of three looks, occupied, empty or locked, remembers
 * which pet fills it and mirrors that state onto its linked work site in Dig.WorkShowList. SetInfo
 * needs Dig.Instance and its work sites to exist already.
 */
using UnityEngine;

public class DigWorkerButton : MonoBehaviour {

    public Transform workTra;
    public DynamicTexture workerIconSpr;
    public UISprite workerBgSpr;
    public Transform noWorkTra;
    public Transform lockTra;
    public UILabel tipLab;
    public Transform selectTra;
    public int petBoxId;
    int workShowId;
    public NGUIButtonEvent buttonEvent;

    public void SetInfo(string workerIcon, string workerBg, string lockTip, bool islock, int pet, int id, int showId)
    {
        buttonEvent.Tag = id.ToString();
        workerIconSpr.SetTexture(workerIcon);
        workerBgSpr.spriteName = workerBg;
        tipLab.text = lockTip;
        petBoxId = pet;
        workShowId = showId;
        // A slot counts as occupied only when both the icon and background names are non-empty;
        // otherwise islock chooses between the locked and the empty look.
        if (!string.IsNullOrEmpty(workerIcon) && !string.IsNullOrEmpty(workerBg))
        {
            SwitchState(0);
            Dig.Instance.WorkShowList[workShowId].SetState(true, workerIcon, workerBg);
        }
        else
        {
            Dig.Instance.WorkShowList[workShowId].SetState(false);
            if (islock)
            {
                SwitchState(2);
            }
            else
            {
                SwitchState(1);
            }
        }
    }
    /// <summary>
    /// 0 shows the occupied view, 1 the empty view and 2 the lock. All three are hidden first, so
    /// any other value leaves them all hidden.
    /// </summary>
    void SwitchState(int state)
    {
        workTra.localScale = Vector3.zero;
        noWorkTra.localScale = Vector3.zero;
        lockTra.localScale = Vector3.zero;
        if (state == 0)
        {
            workTra.localScale = Vector3.one;
        }
        else if (state == 1)
        {
            noWorkTra.localScale = Vector3.one;
        }
        else if (state == 2)
        {
            lockTra.localScale = Vector3.one;
        }
    }
    public void SelectButton(bool isSelect)
    {
        if (isSelect)
        {
            selectTra.localScale = Vector3.one;
        }
        else
        {
            selectTra.localScale = Vector3.zero;
        }
    }
    /// <summary>
    /// Called by Dig.SelectPet. Emptying a slot uses the defaults, which clear its icon and set
    /// petBoxId back to -1.
    /// </summary>
    public void SetPet(bool havePet,int pet = -1,string icon = "",string bg = "")
    {
        if (havePet)
        {
            SwitchState(0);
        }
        else
        {
            SwitchState(1);
        }
        workerIconSpr.SetTexture(icon);
        workerBgSpr.spriteName = bg;
        petBoxId = pet;
        Dig.Instance.WorkShowList[workShowId].SetState(havePet, icon, bg);
    }
}
