/*
 * Shows one title as either text or a texture. It puts the title data into button tags:
 * buttonEvent gets "titleId,disableTime", e.g. "12,3600", and the optional enable button gets the
 * titleId alone. SetEnable marks the currently selected title, and drags are passed to panelCol so
 * rows scroll their list.
 */
using UnityEngine;

public class ProfileTitleItem : MonoBehaviour {
    public DynamicTexture iconSpr;

    public UILabel nameLab;

    public NGUIButtonEvent buttonEvent;

    public NGUIButtonEvent enableButtonEvent;

    private int id;



    public Transform enableButtonTra;
    public Transform disableButtonTra;

    public UIPanelController panelCol;

    public void SetInfo(ProfileTitleUIInfo.Item info) 
    {
        buttonEvent.Tag = info.titleId + "," + info.disableTime;
        if(enableButtonEvent!=null)
        {
        enableButtonEvent.Tag = info.titleId.ToString();
        }
        id = info.titleId;

        // Both displays start hidden; resType 1 shows the text and 2 the texture, and any other
        // value leaves both hidden.
        iconSpr.transform.localScale = Vector3.zero;
        nameLab.transform.localScale = Vector3.zero;

        if (info.resType == 1)
        {
            nameLab.text = info.resName;
            nameLab.transform.localScale = Vector3.one;

        }
        else if (info.resType == 2)
        {
            iconSpr.SetTexture(info.resName);
            iconSpr.transform.localScale = Vector3.one;
        }
        else if (info.resType == 3)
        {

        }
    }

    public void SetEnable(int selectId)
    {
        // The selected title shows the disable button and hides the enable one; all other rows do
        // the reverse.
        if (selectId == id)
        {
            enableButtonTra.localScale = Vector3.zero;
            disableButtonTra.localScale = Vector3.one;
        }
        else
        {
            enableButtonTra.localScale = Vector3.one;
            disableButtonTra.localScale = Vector3.zero;
        }

    }
    void OnDrag(Vector2 delta)
    {
        panelCol.OnDrag(delta);
    }
}
