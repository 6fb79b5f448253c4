using UnityEngine;

/// <summary>
/// One equipment slot of the pet info screen.
/// </summary>
public class PetEquipmentItem : MonoBehaviour
{
}
