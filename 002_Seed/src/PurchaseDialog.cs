/*
 * Holds the purchase dialog's title, details, money and cost widgets, reached through the static
 * Instance set in Awake.
 */
using UnityEngine;

public class PurchaseDialog : MonoBehaviour
{
    public UILabel Title;
    public UILabel Details;
    public Transform Money;
    public TreasureNormalReward Cost;

    #region Singleton
    public static PurchaseDialog Instance = null;
    void Awake() { Instance = this; }
    #endregion Singleton
}
