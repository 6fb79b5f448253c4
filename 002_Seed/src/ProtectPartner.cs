/*
 * Fills the partner slots and the money and coin labels of a partner screen; other code reaches it
 * through the static Instance, which Awake sets. UpdatePartner passes one slot's icon, background,
 * name and stars on to PartnerObjsController, and Start turns on that controller's click effect
 * animation.
 */
using UnityEngine;

public class ProtectPartner : MonoBehaviour
{
    public GameObject CurObj;
    public GameObject PropObj;
    public UILabel moneylabel;
    public UILabel coinlabel;
    public Prop prop;
    public PartnerObjsController PartnerObjsController;
    public NGUIButtonEvent PowerEvt;
    public PartnerItem CurPartnerItem;
    public NGUIButtonEvent FlyEvt;
    public NGUIButtonEvent ChangeEvt;

    public static ProtectPartner Instance = null;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PartnerObjsController.clickItemEffect.bAnim = true;
    }

    void Update()
    {
       
    }

    public void UpdatePartner(int index,string icon,string iconBg,string name, string iconStar, int starcount, int lvl, int value)
    {
        // When no controller is assigned, the slot is left as it was.
        if (PartnerObjsController != null)
        {
            PartnerObjsController.SetItemIcon(index, icon);
            PartnerObjsController.SetItemBgIcon(index, iconBg);
            PartnerObjsController.SetName(index,name);
            PartnerObjsController.SetItemStar(index,starcount,iconStar);
        }
    }

    public void SetMoney(int money)
    {
        moneylabel.text = money.ToString();
    }

    public void SetCoin(int coin)
    {
        coinlabel.text = coin.ToString();
    }
}
