using UnityEngine;

/// <summary>
/// The cost shown in the purchase dialog.
/// </summary>
public class TreasureNormalReward : MonoBehaviour
{
}
