/*
 * Switches one work-site marker between an idle look and a working look. The working look also
 * shows the pet's icon and background and turns on a working effect.
 */
using UnityEngine;

public class DigWorkShow : MonoBehaviour
{
    public Transform noWorkTra;
    public Transform workTra;
    public GameObject workEffect;
    public DynamicTexture petIconSpr;
    public UISprite petBgSpr;
    public DynamicTexture baseBg;
    public DynamicTexture baseFlag;
    public void SetState(bool workFlag,string petIcon = "",string petBg = "")
    {
        if (workFlag)
        {
            noWorkTra.localScale = Vector3.zero;
            workTra.localScale = Vector3.one;
            workEffect.SetActive(true);
            workEffect.GetComponent<GUIModel>().UpCount = 0;
            // The icon and background are only updated when working; the idle branch leaves the
            // previous ones in place but hidden.
            petIconSpr.SetTexture(petIcon);
            petBgSpr.spriteName = petBg;
        }
        else
        {
            noWorkTra.localScale = Vector3.one;
            workTra.localScale = Vector3.zero;
            workEffect.SetActive(false);
        }
    }
}
