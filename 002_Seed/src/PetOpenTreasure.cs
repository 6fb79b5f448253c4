/*
 * Fills the open-treasure screen's labels through write-only properties: currency totals, single
 * and ten-pull costs for resources and diamonds, and their titles. It exposes a static Instance
 * set in Awake, and switches each single pull between its paid and free display.
 */
using UnityEngine;

public class PetOpenTreasure : MonoBehaviour {
    public static PetOpenTreasure Instance = null;
    public UILabel coinlabel;
    public UILabel diamondlabel;
    public UILabel oneCostReslabel;
    public Transform costOneResTran;
    public Transform costFreeResTran;
    public UILabel oneResFreelabel;
    public UILabel tenCostReslabel;
    public UILabel tenCostResTitlelabel;

    public UILabel oneCostDiamondlabel;
    public UILabel oneCostDiamondTitlelabel;
    public UILabel oneCostResTitlelabel;
    public Transform costOneDiamondTran;
    public Transform costFreeDiamondTran;
    public UILabel oneDiamondFreelabel;
    public UILabel tenCostDiamondlabel;
    public UILabel tenCostDiamondTitlelabel;


    public UILabel lblSpirit;
    public UILabel lblActivityDeadline;
    public Transform transActivity;
    public DynamicTexture spiritIcon;

    public string Coinlabel
    {
        set{
            coinlabel.text = value;
        }
    }
    public string Diamondlabel
    {
        set{
            diamondlabel.text = value;
        }
    }
    public string OneCostReslabel
    {
        set{
            oneCostReslabel.text = value;
        }
    }
    public string OneResFreelabel
    {
        set{
            oneResFreelabel.text = value;
        }
    }
    public string TenCostReslabel
    {
        set{
            tenCostReslabel.text = value;
        }
    }
    public string TenCostResTitlelabel
    {
        set{
            tenCostResTitlelabel.text = value;
        }
    }

    public string OneCostDiamondlabel
    {
        set{
            oneCostDiamondlabel.text = value;
        }
    }
    public string OneCostDiamondTitlelabel
    {
        set{
            oneCostDiamondTitlelabel.text = value;
        }
    }
    public string OneCostResTitlelabel
    {
        set{
            oneCostResTitlelabel.text = value;
        }
    }
    public string OneDiamondFreelabel
    {
        set{
            oneDiamondFreelabel.text = value;
        }
    }
    public string TenCostDiamondlabel
    {
        set{
            tenCostDiamondlabel.text = value;
        }
    }
    public string TenCostDiamondTitlelabel
    {
        set{
            tenCostDiamondTitlelabel.text = value;
        }
    }
    // Use this for initialization
    void Awake()
    {
        // A later-awakened copy overwrites this reference.
        Instance = this;
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// When the pull is free, the cost group is hidden, the free group is shown and oneResFreelabel
    /// is disabled. When it is paid, all three are reversed, so that label is visible only in the
    /// paid state.
    /// </summary>
    public void SetOneCostResFree(bool isFree)
    {
        if (isFree)
        {
            costOneResTran.localScale = Vector3.zero;
            costFreeResTran.localScale = Vector3.one;
            oneResFreelabel.enabled = false;
        }
        else
        {
            costOneResTran.localScale = Vector3.one;
            costFreeResTran.localScale = Vector3.zero;
            oneResFreelabel.enabled = true;
        }
    }

    /// <summary>
    /// Same toggle as SetOneCostResFree, but for the diamond pull's cost group, free group and
    /// oneDiamondFreelabel.
    /// </summary>
    public void SetOneCostDiamondFree(bool isFree)
    {
        if (isFree)
        {
            costOneDiamondTran.localScale = Vector3.zero;
            costFreeDiamondTran.localScale = Vector3.one;
            oneDiamondFreelabel.enabled = false;
        }
        else
        {
            costOneDiamondTran.localScale = Vector3.one;
            costFreeDiamondTran.localScale = Vector3.zero;
            oneDiamondFreelabel.enabled = true;
        }
    }
}
