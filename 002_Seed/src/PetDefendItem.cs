using UnityEngine;

/// <summary>
/// One row of the pet defend list; its button carries the row's index.
/// </summary>
public class PetDefendItem : MonoBehaviour
{
    public int ItemID = -1;

    /// <summary>
    /// Set ItemID first: the button's tag is taken from it.
    /// </summary>
    public void InitDealEventId()
    {
        GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
    }
}
