// Stand-in for NGUI: UIToggle, a checkbox. A click flips its value; a change of value calls its onChange handlers.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] bool startsActive;

    bool mIsActive;
    bool mStarted;

    /// <summary>Before Start this only sets the starting state; Start then applies it and calls onChange once, as NGUI does.</summary>
    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (mIsActive != value) Set(value);
        }
    }

    void Start()
    {
        mStarted = true;
        Set(startsActive);
    }

    void OnClick()
    {
        value = !value;
    }

    void Set(bool state)
    {
        mIsActive = state;
        // Handlers may remove and add handlers while they run, so a copy is walked.
        foreach (EventDelegate handler in onChange.ToArray()) handler.Execute();
    }
}
