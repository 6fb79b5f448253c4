/*
 * Builds a vertical list of DefendBookItem rows by cloning a template and keeps them in an
 * ArrayList by index. It also places a highlight effect over a chosen row. CreateItems replaces
 * any earlier rows, so the index-based lookups only work after it has run.
 */
using UnityEngine;
using System.Collections;

public class DefendBookItems : MonoBehaviour
{

    public GameObject CopyItem;
    public UIPanelController PanelCol;
    ArrayList DefendBookItemsList = new ArrayList();
    public int offsetPos = 110;
    public GameObject mClickItemEffect;
    public static DefendBookItems Instance = null;
    void Awake()
    {
        Instance = this;
    }
    public void CreateItems(int count)
    {
        ClearItems();
        for (int i = 0; i < count; i++)
        {
            GameObject item = Instantiate(CopyItem) as GameObject;
            item.transform.parent = CopyItem.transform.parent;
            item.transform.localScale = new Vector3(1f, 1f, 1f);
            // Rows stack downward from the template, offsetPos apart; with the default of 110, row
            // 2 sits 220 below it.
            item.transform.localPosition = new Vector3(CopyItem.transform.localPosition.x, CopyItem.transform.localPosition.y - offsetPos * i, 0f);
            DefendBookItem itemCom = item.GetComponent<DefendBookItem>();
            itemCom.name = "item_" + i;
            NGUIButtonEvent itemBtnEvent = item.GetComponent<NGUIButtonEvent>();
            // The row index is stored as the button tag so click handling can map a click back to
            // its row.
            itemBtnEvent.Tag = i.ToString();
            DefendBookItemsList.Add(item);
        }
        CopyItem.transform.localScale = Vector3.zero;
        // The scroll limit leaves room for about 4.5 visible rows: 10 rows give (10 - 4.5) * 110 =
        // 605. Fewer than 5 rows give a negative value, which is clamped to 0 and hides the down
        // arrow.
        PanelCol.bottom = (DefendBookItemsList.Count - 4.5f) * offsetPos;
        if (PanelCol.bottom < 0)
        {
            PanelCol.bottom = 0;
            PanelCol.Arrow_bottom.localScale = Vector3.zero;
        }
        // count must be at least one, because row 0 is read to place the highlight.
        SetClickItemEffect(((GameObject)DefendBookItemsList[0]).transform.position);
    }
    void ClearItems()
    {
        for (int i = 0; i < DefendBookItemsList.Count; i++)
        {

            Destroy((GameObject)DefendBookItemsList[i]);
        }
        DefendBookItemsList.Clear();
    }
    public void SetClickItemEffect(Vector3 pos)
    {
        mClickItemEffect.transform.position = pos;
    }
    public void SetClickItemEffectByIndex(int index)
    {
        SetClickItemEffect(((GameObject)DefendBookItemsList[index]).transform.position);
    }
    public DefendBookItem GetPetDefendBookItem(int index)
    {
        return ((GameObject)DefendBookItemsList[index]).GetComponent<DefendBookItem>();
    }

}
