/*
 * Shows a stamina amount with either a time label or a period label beside it, reached through the
 * static Instance set in Awake. SetStaminaValue picks which label is visible; SetTime and
 * SetPeriod only fill the text.
 */
using UnityEngine;

public class ReceiveStamina : MonoBehaviour
{
    public UILabel value;
    public UILabel time;
    public UILabel period;
    public Transform timeTra;
    public Transform periodTra;

    #region Singleton
    public static ReceiveStamina Instance = null;
    void Awake() { Instance = this; }
    #endregion Singleton

    #region SetFunction
    public void SetStaminaValue(int v, bool isObjectTime)
    {
        value.text = v.ToString();
        if (isObjectTime)
        {
            timeTra.localScale = Vector3.one;
            periodTra.localScale = Vector3.zero;
        }
        else
        {
            timeTra.localScale = Vector3.zero;
            periodTra.localScale = Vector3.one;
        }
    }
    public void SetTime(string t)
    {
        time.text = t;
    }
    public void SetPeriod(string p)
    {
        period.text = p;
    }
    #endregion SetFunction
}
