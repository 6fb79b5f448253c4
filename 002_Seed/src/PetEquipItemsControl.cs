using UnityEngine;

/// <summary>
/// Holds the pet's equipment slots in the pet screen.
/// </summary>
public class PetEquipItemsControl : MonoBehaviour
{
}
